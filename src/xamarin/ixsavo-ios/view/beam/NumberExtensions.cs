/*
 * Short numeric helpers for the beam views.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ixsavo.view.beam {
	/// <summary>Number helpers of the beam views.</summary>
	internal static class NumberExtensions {
		/// <summary>0, 1, ... n - 1.</summary>
		public static IEnumerable<int> upTo(this int n) => Enumerable.Range(0, Math.Max(0, n));
		/// <summary>
		/// The tolerance is 1e-9, scaled by the larger magnitude once that is above 1: 1000 and
		/// 1000.0000005 differ by 5e-7, which is under 1e-6, so they count as close.
		/// </summary>
		public static bool isCloseTo(this double a, double b) => Math.Abs(a - b) <= 1e-9 * Math.Max(1, Math.Max(Math.Abs(a), Math.Abs(b)));
		public static double fmax(this double a, double b) => Math.Max(a, b);
		public static double abs(this double a) => Math.Abs(a);
	}
}
