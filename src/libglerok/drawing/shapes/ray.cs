using System;
using jalrofen.vectors;

namespace jalrofen.drawing {
	/// <summary>A half line from start through end.</summary>
	public class ray {
		public readonly point start;
		public readonly Vector direction;
		public ray(point start, point end) { this.start = start; direction = (end - start).unit; }
		ray(point start, Vector direction, bool _) { this.start = start; this.direction = direction; }

		public point at(double t) => start + direction * t;
		public ray translatedBy(Vector d) => new ray(start + d, direction, true);

		/// <summary>Where the ray first meets the circle's edge (t: distance along the ray).</summary>
		public point entry(circle c, out double t) {
			var m = start - (point)c.center;
			var b = m.x * direction.x + m.y * direction.y;
			var disc = b * b - (m.extent2 - c.radius * c.radius);
			var root = Math.Sqrt(Math.Max(disc, 0));
			t = -b - root >= 0 ? -b - root : -b + root;
			return at(t);
		}
		/// <summary>Where the ray first meets the rectangle's edge.</summary>
		public point entry(rectangle r, out double t) {
			t = double.PositiveInfinity;
			foreach (var (x, isX) in new[] { (r.left, true), (r.right, true), (r.top, false), (r.bottom, false) }) {
				var d = isX ? direction.x : direction.y;
				if (d == 0) continue;
				var s = ((isX ? x - start.x : x - start.y)) / d;
				var p = at(s);
				if (s >= 0 && s < t && (isX ? p.y >= r.top && p.y <= r.bottom : p.x >= r.left && p.x <= r.right)) t = s;
			}
			return at(t);
		}
		/// <summary>The foot of the circle's centre on the ray's line.</summary>
		public (point projected, double t) projection(circle c) {
			var m = (point)c.center - start;
			var t = m.x * direction.x + m.y * direction.y;
			return (at(t), t);
		}
	}
}
