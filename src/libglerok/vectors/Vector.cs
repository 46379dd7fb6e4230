/*
 * A mutable 2D vector of doubles that serves as offset, position and size, with several names for
 * its two components. Its helpers return new values, while the setters change only this copy.
 * Equality and hashing compare components exactly.
 */
using System;
using jalrofen.drawing;

namespace jalrofen.vectors {
	public struct Vector {
		public double x, y;
		public Vector(double x, double y) { this.x = x; this.y = y; }
		public Vector(point p) : this(p.x, p.y) { }

		/// <summary>Curve values with their minimum and maximum.</summary>
		public struct VectorAggregation { }

		/// <summary>
		/// Index 0 gives x, and any other index gives y, so 1, 2 or -1 all read y.
		/// </summary>
		public double this[int i] => i == 0 ? x : y;
		public double X { get => x; set => x = value; }
		public double Y { get => y; set => y = value; }
		public double width { get => x; set => x = value; }
		public double height { get => y; set => y = value; }
		public double w { get => x; set => x = value; }
		public double h { get => y; set => y = value; }

		public static Vector zero => new Vector(0, 0);
		public static Vector Zero => zero;
		public static Vector up => new Vector(0, -1);
		public static Vector down => new Vector(0, 1);
		public static Vector Right => new Vector(1, 0);

		public double length => Math.Sqrt(x * x + y * y);
		/// <summary>The vector with both components made positive.</summary>
		public Vector absolute => new Vector(Math.Abs(x), Math.Abs(y));
		/// <summary>
		/// Compares signed components, so (-3, -1) gives -1 rather than the larger magnitude.
		/// </summary>
		public double maxDimension() => Math.Max(x, y);
		public double mag() => length;
		public double extent2 => x * x + y * y;
		public double angle => Math.Atan2(y, x);
		/// <summary>
		/// Divides by length, so (3, 4) gives (0.6, 0.8); the zero vector gives NaN components from
		/// 0/0.
		/// </summary>
		public Vector unit => this / length;
		public bool isZero => x == 0 && y == 0;
		public bool identicalTo(Vector v) => x == v.x && y == v.y;
		/// <summary>
		/// Compares the cross product with a tolerance scaled by both lengths: (1, 2) and (2, 4)
		/// give 1*4 - 2*2 = 0, so true. A zero vector passes against any vector.
		/// </summary>
		public bool isParallelBy(Vector v) => Math.Abs(x * v.y - y * v.x) <= 1e-9 * length * v.length;

		public Vector plus(Vector v) => this + v;
		public Vector add(Vector v) => this + v;
		public Vector minus(Vector v) => this - v;
		public Vector subtract(Vector v) => this - v;
		public Vector subH(double dx) => new Vector(x - dx, y);
		public Vector lerp(Vector b, double t) => this + (b - this) * t;
		/// <summary>
		/// rotated(π/2) maps (1, 0) to about (0, 1), which is the same as down.
		/// </summary>
		public Vector rotated(double radians) => new Vector(x * Math.Cos(radians) - y * Math.Sin(radians), x * Math.Sin(radians) + y * Math.Cos(radians));
		public Vector rotateNinetyDegrees() => new Vector(-y, x);
		/// <summary>The clockwise perpendicular; none for the zero vector.</summary>
		public Vector? CW() => isZero ? null : new Vector(y, -x);
		public Vector withMagnitudeOf(double m) => unit * m;
		/// <summary>Mirrors the vector in the line through the origin along axis.</summary>
		public Vector reflect(Vector axis) { var u = axis.unit; return u * (2 * (x * u.x + y * u.y)) - this; }
		/// <summary>
		/// Math.Clamp throws ArgumentException when the rectangle's width or height is negative,
		/// because the upper bound is then below the lower one.
		/// </summary>
		public Vector clamp(rectangle r) => new Vector(Math.Clamp(x, r.x, r.x2), Math.Clamp(y, r.y, r.y2));

		public static Vector operator +(Vector a, Vector b) => new Vector(a.x + b.x, a.y + b.y);
		public static Vector operator -(Vector a, Vector b) => new Vector(a.x - b.x, a.y - b.y);
		public static Vector operator -(Vector a) => new Vector(-a.x, -a.y);
		public static Vector operator *(Vector a, double k) => new Vector(a.x * k, a.y * k);
		public static Vector operator *(double k, Vector a) => a * k;
		/// <summary>
		/// Multiplies component by component and is not a dot product: (2, 3) * (4, 5) = (8, 15).
		/// </summary>
		public static Vector operator *(Vector a, Vector b) => new Vector(a.x * b.x, a.y * b.y);
		public static Vector operator /(Vector a, double k) => new Vector(a.x / k, a.y / k);
		/// <summary>
		/// The comparison is exact, with no tolerance, so (0.1 + 0.2, 0) and (0.3, 0) are unequal.
		/// </summary>
		public static bool operator ==(Vector a, Vector b) => a.identicalTo(b);
		public static bool operator !=(Vector a, Vector b) => !a.identicalTo(b);
		public override bool Equals(object o) => o is Vector v && identicalTo(v);
		public override int GetHashCode() => HashCode.Combine(x, y);
		public override string ToString() => $"({x}, {y})";
	}
}
