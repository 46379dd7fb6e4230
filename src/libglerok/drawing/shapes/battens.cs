using System;
using System.Linq;
using jalrofen.vectors;

namespace jalrofen.drawing {
	/// <summary>A row of count upright strokes (battens) over the width of a profile, each as tall as the profile's
	/// largest deviation from its base times yFactor (or dy when given), moved by Offset; the profile itself is drawn too.</summary>
	public class battens : shape {
		readonly polyline profile;
		readonly double yFactor;
		public Vector Offset;
		public int count;
		public double? dy;
		public battens(polyline profile, double yFactor) { this.profile = profile; this.yFactor = yFactor; }
		public override void draw(IGraphics g) {
			var points = profile.points;
			// Min and Max below throw on an empty sequence.
			if (points.Count == 0) return;
			var baseY = points[0].y;
			var scaled = new polyline(points.Select(p => new Vector(p.x, baseY + (p.y - baseY) * yFactor)).ToArray()) { Pen = Pen };
			scaled.draw(g);
			double x1 = points.Min(p => p.x), x2 = points.Max(p => p.x);
			// The deviation largest in size keeps its sign: deviations 2 and -3 give -3 * yFactor,
			// so the battens point below the base.
			var top = baseY + points.Select(p => p.y - baseY).OrderByDescending(Math.Abs).First() * yFactor;
			for (var i = 0; i < count; i++) {
				// A single batten goes in the middle; otherwise both ends get one: x1 0, x2 10,
				// count 3 gives 0, 5 and 10. A count of zero or less draws none.
				var x = count == 1 ? (x1 + x2) / 2 : x1 + (x2 - x1) * i / (count - 1);
				new lineseg(new Vector(x, baseY) + Offset, new Vector(x, dy is double d ? baseY + d : top) + Offset) { Pen = Pen }.draw(g);
			}
		}
	}
}
