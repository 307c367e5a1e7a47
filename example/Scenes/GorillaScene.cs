namespace Example
{
    // The gorilla's clinic scene, and the host's hands treating it from the first tool to the last.
    public static class GorillaScene
    {
        public static void Build()
        {
        }

        public static void Treat()
        {
        }
    }
}
