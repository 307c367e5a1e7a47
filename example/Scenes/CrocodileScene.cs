namespace Example
{
    // The crocodile's clinic scene, and the host's hands treating it from the first tool to the last.
    public static class CrocodileScene
    {
        public static void Build()
        {
        }

        public static void Treat()
        {
        }
    }
}
