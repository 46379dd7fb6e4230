namespace frame.view.editor.view {
    /// <summary>What a touch on the frame editor does: draw beams, move nodes, or paint beam ends hinged or fixed.</summary>
    enum edit_mode {
        /// <summary>
        /// draw is 0, so a mode left unset means drawing beams.
        /// </summary>
        draw,
        move,
        hingePaint,
        fixedPaint
    }
}
