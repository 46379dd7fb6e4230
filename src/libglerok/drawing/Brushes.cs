/*
 * Each read returns a new brush, so changing its color affects no other caller.
 */
namespace jalrofen.drawing {
	public static class Brushes {
		public static SolidBrush Black => new SolidBrush(color.black);
		public static SolidBrush GhostWhite => new SolidBrush(new color(0xf8, 0xf8, 0xff));
	}
}
