/*
 * A circle shape: drawing lets the pen set up the graphics and then strokes the outline in the
 * pen's colour, and translation keeps the pen.
 */
using jalrofen.vectors;

namespace jalrofen.drawing {
	public class circle : shape {
		public Vector center;
		public double radius;
		public circle(Vector center, double radius) { this.center = center; this.radius = radius; }
		public circle translatedBy(Vector d) => new circle(center + d, radius) { Pen = Pen };
		public override void draw(IGraphics g) { Pen.Begin(g); g.stroke_circle(center, radius, Pen.color); }
	}
}
