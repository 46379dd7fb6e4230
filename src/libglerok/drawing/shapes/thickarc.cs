using System;
using jalrofen.vectors;

namespace jalrofen.drawing {
	/// <summary>A band between two arcs about the origin (moved by translation): the outer arc through (xOuter, yOuter),
	/// the inner through (xInner, yInner), from startAngle turning by arcAngle (degrees), in resolution steps per 10°.</summary>
	public class thickarc : shape {
		public Vector translation;
		readonly double outer, inner, startAngle, arcAngle;
		readonly line_spans span;
		readonly int resolution;
		public thickarc(double xOuter, double yOuter, double xInner, double yInner, double startAngle, double arcAngle, line_spans span, int resolution) {
			outer = Math.Sqrt(xOuter * xOuter + yOuter * yOuter); inner = Math.Sqrt(xInner * xInner + yInner * yInner);
			this.startAngle = startAngle; this.arcAngle = arcAngle; this.span = span; this.resolution = Math.Max(1, resolution);
		}
		public override void draw(IGraphics g) {
			var steps = Math.Max(2, (int)Math.Ceiling(Math.Abs(arcAngle) / 10 * resolution));
			var band = new polyline { Pen = Pen };
			for (var i = 0; i <= steps; i++) band.add(translation + at(outer, i, steps));
			for (var i = steps; i >= 0; i--) band.add(translation + at(inner, i, steps));
			if (span == line_spans.rad_complete) band.add(translation + at(outer, 0, steps));
			band.draw(g);
		}
		Vector at(double radius, int i, int steps) {
			var a = (startAngle + arcAngle * i / steps) * Math.PI / 180;
			return new Vector(Math.Cos(a), -Math.Sin(a)) * radius;
		}
	}
}
