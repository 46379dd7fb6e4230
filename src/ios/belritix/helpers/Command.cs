namespace jalrofen.view {
    /// <summary>The framework's commands, imported statically by the load list's files (they call none yet).</summary>
    static class Command {
    }
}
