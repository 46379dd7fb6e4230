/*
 * An immutable snapshot of the editor's interaction. It holds nested dragging, drawing and
 * selection state, mode flags, drawing endpoints, and the ids of the dragged, pre-selected and
 * selected node, hinge or connection. Every property is init-only, so a change builds a new
 * record, for example through a with expression.
 */
using jalrofen.vectors;
using frame.model.file;

#nullable enable

namespace frame.view.editor.view {
    record InteractionState {
        public DraggingState dragging { get => _dragging; init => _dragging = value; } readonly DraggingState _dragging = null!;
        public DrawingState drawing { get => _drawing; init => _drawing = value; } readonly DrawingState _drawing = null!;
        public SelectionState selection { get => _selection; init => _selection = value; } readonly SelectionState _selection = null!;

        public edit_mode mode { get; init; }
        public bool isDrawing { get; init; }
        public (string nodeId, vector_with_units position)? drawingStart { get; init; }
        public (string nodeId, vector_with_units position)? drawingEnd { get; init; }
        public bool isDragging { get; init; }
        public bool active { get; init; }
        public bool isSplitting { get; init; }
        public string? draggingNode { get; init; }
        public string? draggingConnection { get; init; }
        public string? preSelectedNode { get; init; }
        public string? preSelectedHing { get; init; }
        public string? selectedNode { get; init; }
        public string? selectedHing { get; init; }
        public string? selectedConnection { get; init; }
        public bool isLoadSelected { get; init; }
        /// <summary>
        /// A selected load does not count here; only node, hinge or connection ids do.
        /// </summary>
        public bool isAnythingSelected => selectedNode != null || selectedHing != null || selectedConnection != null;
    }
}
