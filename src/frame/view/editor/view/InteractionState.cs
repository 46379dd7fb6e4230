using jalrofen.vectors;

#nullable enable

namespace frame.view.editor.view {
    record InteractionState {
        public DraggingState dragging { init => _dragging = value; } readonly DraggingState _dragging = null!;
        public DrawingState drawing { init => _drawing = value; } readonly DrawingState _drawing = null!;
        public SelectionState selection { init => _selection = value; } readonly SelectionState _selection = null!;
    }
}
