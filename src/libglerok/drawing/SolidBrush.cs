/*
 * Holds one colour in a public field that stays writable after construction.
 */
namespace jalrofen.drawing {
	public class SolidBrush {
		public color color;
		public SolidBrush(color color) { this.color = color; }
	}
}
