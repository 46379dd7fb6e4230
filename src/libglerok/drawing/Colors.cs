/*
 * Named colours for callers; black simply forwards to color.black.
 */
namespace jalrofen.drawing {
	public static class Colors {
		public static color black => color.black;
		public static color MATERIAL_DARK_GRAY => new color(0x42, 0x42, 0x42);
	}
}
