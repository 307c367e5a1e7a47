namespace Example
{
    public static class HippoScene
    {
        public static void Build()
        {
        }
    }
}
