/*
 * Draws an arc as a polyline whose points sit on the circle at evenly interpolated angles, about
 * 72 steps to a full turn.
 */
using System;
using jalrofen.vectors;

namespace jalrofen.drawing {
	/// <summary>Part of a circle from startAngle to endAngle (degrees, either way round).</summary>
	public class arc : shape {
		const int stepsPerTurn = 72;
		public double startAngle, endAngle, radius;
		public Vector center;
		public arc(double startAngle, double endAngle, Vector center, double radius) {
			this.startAngle = startAngle; this.endAngle = endAngle; this.center = center; this.radius = radius;
		}
		public override void draw(IGraphics g) {
			// A 90° sweep gives ceil(90 / 360 * 72) = 18 steps and 19 points; a zero sweep still
			// gets one step.
			var steps = Math.Max(1, (int)Math.Ceiling(Math.Abs(endAngle - startAngle) / 360 * stepsPerTurn));
			var line = new polyline { Pen = Pen };
			for (var i = 0; i <= steps; i++) {
				var a = (startAngle + (endAngle - startAngle) * i / steps) * Math.PI / 180;
				line.add(center + new Vector(Math.Cos(a), Math.Sin(a)) * radius);
			}
			line.draw(g);
		}
	}
}
