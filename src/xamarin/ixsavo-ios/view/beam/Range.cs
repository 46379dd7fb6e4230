using System;
using static System.Math;
using ixsavo.model.common;

namespace ixsavo.view.beam {
	internal class Range {
		private readonly double A;
		private readonly double B;

		// these make A always small and B always large
		public Range(double a, double b) {
			if (a <= b) { A = a; B = b; return; }
			A = b; B = a;
		}

		public double min => A;
		public double max => B;
		/// <summary>
		/// The comparisons are strict, so ranges that only touch, such as 0 to 10 and 10 to 20, do
		/// not overlap.
		/// </summary>
		public bool overlaps(Range other) => A < other.B && other.A < B;

		/// <summary>The fraction p kept between 0 and max.</summary>
		public static double clamp(double p, double max) => Clamp(p, 0, max);
	}
}
