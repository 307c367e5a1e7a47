namespace Example
{
    public static class GorillaScene
    {
        public static void Build()
        {
        }
    }
}
