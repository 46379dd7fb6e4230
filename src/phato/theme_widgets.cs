using jalrofen.drawing;

namespace jalrofen.core.config {
	// The sizes of the editors' widgets.
	partial struct theme {
		public theme_widgets widgets => new theme_widgets { drawingEditorButtonWidth = 44, topBarHeight = 88 };

		/// <summary>The marker of a frame's node (where its beams connect): its box in points and its colour.</summary>
		public (rectangle rect, color color) connection() => (new rectangle(0, 0, 12, 12), content);

		/// <summary>The background of the toolbars above the editors' content.</summary>
		public color defaultTextUnderViewBackground => bg2;
	}

	struct theme_widgets {
		public double drawingEditorButtonWidth { get; set; }
		public double topBarHeight { get; set; }
	}
}
