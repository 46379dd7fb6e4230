/*
 * A mutable pair of coordinates that converts implicitly to and from Vector. Subtracting two
 * points gives the Vector between them, and adding or subtracting a Vector moves a point. X and Y
 * alias x and y.
 */
using System;
using jalrofen.vectors;

namespace jalrofen.drawing {
	public struct point {
		public double x, y;
		public point(double x, double y) { this.x = x; this.y = y; }

		public double X { get => x; set => x = value; }
		public double Y { get => y; set => y = value; }
		public Vector vector => new Vector(x, y);

		public static point mk(double x, double y) => new point(x, y);
		/// <summary>
		/// Points from this point to p, so going from (1, 1) to (4, 5) gives (3, 4).
		/// </summary>
		public Vector to(point p) => p - this;
		/// <summary>
		/// The tolerance is inclusive and applies per axis, giving a square rather than a circle;
		/// == compares exactly.
		/// </summary>
		public bool EqualsApprox(point p, double eps) => Math.Abs(x - p.x) <= eps && Math.Abs(y - p.y) <= eps;
		public point transformedBy(Matrix m) => m.apply(this);
		public point translatedBy(Vector d) => this + d;

		public static implicit operator Vector(point p) => new Vector(p.x, p.y);
		public static implicit operator point(Vector v) => new point(v.x, v.y);
		public static point operator +(point p, Vector v) => new point(p.x + v.x, p.y + v.y);
		public static point operator -(point p, Vector v) => new point(p.x - v.x, p.y - v.y);
		public static Vector operator -(point a, point b) => new Vector(a.x - b.x, a.y - b.y);
		public static bool operator ==(point a, point b) => a.x == b.x && a.y == b.y;
		public static bool operator !=(point a, point b) => !(a == b);
		public override bool Equals(object o) => o is point p && this == p;
		public override int GetHashCode() => HashCode.Combine(x, y);
		public override string ToString() => $"({x}, {y})";
	}
}
