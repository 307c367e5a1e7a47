namespace GameUI
{
    public class GippoGamepage : BaseGamepage
    {
        protected override int KaifSound
        {
            get { return 33; }
        }
    }
}
