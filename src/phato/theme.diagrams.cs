using jalrofen.drawing;
using jalrofen.config;

namespace jalrofen.core.config {
	partial struct theme {
		/// <summary>The red a selected diagram is tinted with, and no colour at all.</summary>
		public color echt_red => color.red;
		public color transparent => color.clear;
		/// <summary>The colour of the moment diagrams' least values (as the frame's moments).</summary>
		public color minMoment => global::frame.view.editor.render.FrameStyles.moments;
	}
}

namespace jalrofen.core.config {
	partial struct theme {
		/// <summary>The top toolbar's look: its buttons' style.</summary>
		public theme_top_toolbar topToolbar => new theme_top_toolbar { button = new stylesheet { Font = new Font("Helvetica", 13), ForegroundColor = color.white, BackgroundColor = accent } };
		public color hotpinkColor => new color(0xff, 0x69, 0xb4);

		public struct theme_top_toolbar {
			public stylesheet button;
		}
	}
}
