namespace Example
{
    // The lion's clinic scene, and the host's hands treating it from the first tool to the last.
    public static class LionScene
    {
        public static void Build()
        {
        }

        public static void Treat()
        {
        }
    }
}
