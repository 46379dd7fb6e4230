using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace ixtaro.utility
{
	/// <summary>A set of floats laid on an even grid.</summary>
	internal class afloat
	{
		readonly float[] values;
		public afloat(float[] values) { this.values = values; }

		/// <summary>The grid's points from <paramref name="from"/> to <paramref name="to"/>, each with the set's values that fall on it.</summary>
		public IEnumerable<sample> linspace(double from, double to, double step)
		{
			// step must be positive, or the loop never ends. The 1e-9 step slack keeps the end
			// point: from 0 to 1 by 0.1, ten steps may sum just past 1 and still yield 1.
			for (var i = 0; from + i * step <= to + step * 1e-9; i++)
			{
				// Taken as from + i*step rather than a running sum, so rounding does not build up
				// over the points.
				var p = from + i * step;
				// A value is on the point when within a millionth of step of it.
				yield return new sample(new point_values(p, values.Where(v => System.Math.Abs(v - (float)p) < step * 1e-6).Select(v => (double)v).ToArray()));
			}
		}

		internal readonly record struct sample(point_values Value);

		/// <summary>A grid point (as a float) and the set's values on it (as a sequence).</summary>
		internal readonly struct point_values : IEnumerable<double>
		{
			readonly double point;
			readonly double[] onIt;
			public point_values(double point, double[] onIt) { this.point = point; this.onIt = onIt; }
			public static explicit operator float(point_values p) => (float)p.point;
			public IEnumerator<double> GetEnumerator() => ((IEnumerable<double>)onIt).GetEnumerator();
			IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
		}
	}

	internal static class FloatSequences
	{
		public static IEnumerable<float> distinct(this IEnumerable<float> values) => values.Distinct();
	}
}
