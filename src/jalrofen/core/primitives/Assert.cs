namespace jalrofen.core.primitives {
    /// <summary>Checks the views make on their own state.</summary>
    static class Assert {
        public static void check(bool condition, string message = null) {
            if (!condition) throw new System.InvalidOperationException(message ?? "check failed");
        }
    }
}
