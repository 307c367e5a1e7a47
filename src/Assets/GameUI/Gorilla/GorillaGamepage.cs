namespace GameUI
{
    public class GorillaGamepage : BaseGamepage
    {
        protected override int KaifSound
        {
            get { return 41; }
        }
    }
}
