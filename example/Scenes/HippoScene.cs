namespace Example
{
    // The hippo's clinic scene, and the host's hands treating it from the first tool to the last.
    public static class HippoScene
    {
        public static void Build()
        {
        }

        public static void Treat()
        {
        }
    }
}
