using jalrofen.drawing;

namespace jalrofen.core.config {
	// A colour as red, green, blue (0-255) and alpha in percent.
	partial struct color_scale {
		public int red { get; set; }
		public int green { get; set; }
		public int blue { get; set; }
		public int alpha { get; set; }

		public color full => new color(red, green, blue);
	}
}
