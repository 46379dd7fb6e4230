namespace ixsavo.view.util {
    /// <summary>The names the cell menu shows for its commands.</summary>
    static class Commands {
        public const string loadDelete = "Delete";
        public const string loadReset = "Reset";
        public const string loadChangeType = "Change type";
    }
}
