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
	}
}
