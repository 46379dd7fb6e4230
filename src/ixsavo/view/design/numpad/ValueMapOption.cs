namespace ixsavo.view.design.numpad {
    /// <summary>How an input shows its value: its size only (Absolute).</summary>
    enum ValueMapOption { Absolute }
}
