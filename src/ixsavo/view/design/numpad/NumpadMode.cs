namespace ixsavo.view.design.numpad {
    /// <summary>The kind of number the numpad takes for an input.</summary>
    enum NumpadMode { Dimension, Force, Angle }
}
