namespace Example
{
    public static class CrocodileScene
    {
        public static void Build()
        {
        }
    }
}
