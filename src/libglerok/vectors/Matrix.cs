using System;
using jalrofen.drawing;

namespace jalrofen.vectors {
	/// <summary>An affine transform of the plane: p' = (a*x + c*y + tx, b*x + d*y + ty).</summary>
	public class Matrix {
		public double a = 1, b, c, d = 1, tx, ty;

		/// <summary>The length one unit takes after the transform (uniform scaling assumed).</summary>
		public double scaling => Math.Sqrt(Math.Abs(a * d - b * c));

		public point apply(point p) => new point(a * p.x + c * p.y + tx, b * p.x + d * p.y + ty);
	}
}
