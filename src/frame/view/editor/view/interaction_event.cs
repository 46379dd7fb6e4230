using jalrofen.drawing;

namespace frame.view.editor.view {
    enum interaction_kind {
        /// <summary>
        /// tap is 0 and the only kind, so an event made without a kind is a tap.
        /// </summary>
        tap
    }

    /// <summary>A user action on the frame editor that changes its mode.</summary>
    record interaction_event {
        public interaction_kind kind { get; init; }
        public point location { get; init; }
    }
}
