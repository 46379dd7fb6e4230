namespace ixsavo.view.util {
    /// <summary>The ids of the commands of a load's cell menu.</summary>
    static class Command {
        public const string loadDelete = "load.delete";
        public const string loadReset = "load.reset";
        public const string loadChangeType = "load.changeType";
    }
}
