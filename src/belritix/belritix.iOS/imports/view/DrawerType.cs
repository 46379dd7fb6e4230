namespace jalrofen.view {
    /// <summary>How the flyout menu's drawer opens: not at all, by dragging it, or on a call, with or without animation.</summary>
    enum DrawerType {
        Close,
        Draggable,
        /// <summary>
        /// The two open cases differ only in whether the opening animates.
        /// </summary>
        OpenWithAnimation,
        OpenWithoutAnimation,
    }
}
