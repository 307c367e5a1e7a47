namespace GameUI
{
    public class LionGamepage : BaseGamepage
    {
        protected override int KaifSound
        {
            get { return 27; }
        }
    }
}
