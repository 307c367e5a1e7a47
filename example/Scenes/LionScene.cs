namespace Example
{
    public static class LionScene
    {
        public static void Build()
        {
        }
    }
}
