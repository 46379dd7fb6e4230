namespace jalrofen.view {
    /// <summary>The shape a button takes; option: a flat button at the side of a screen that opens an option panel.</summary>
    internal enum buttonshape {
        /// <summary>
        /// option is 0, so a buttonshape left unset is option.
        /// </summary>
        option,
    }
}
