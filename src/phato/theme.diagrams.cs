using jalrofen.drawing;

namespace jalrofen.core.config {
	partial struct theme {
		/// <summary>The red a selected diagram is tinted with, and no colour at all.</summary>
		public color echt_red => color.red;
		public color transparent => color.clear;
	}
}
