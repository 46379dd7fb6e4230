/*
 * Draws a straight segment as a two-point polyline that shares the segment's pen.
 */
using jalrofen.vectors;

namespace jalrofen.drawing {
	public class lineseg : shape {
		public Vector a, b;
		public lineseg(Vector a, Vector b) { this.a = a; this.b = b; }
		public override void draw(IGraphics g) => new polyline(a, b) { Pen = Pen }.draw(g);
	}
}
