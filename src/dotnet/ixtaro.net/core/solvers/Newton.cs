using System.Runtime.CompilerServices;
using ixtaro.numerics;

namespace ixtaro.solvers
{
	/// Using Newton's method to find roots of *y = f(x)*.
	internal class Newton
	{
		/// <summary>
		/// Public and mutable, so a change here affects every user in the process.
		/// </summary>
		public static int MaxIterations = 1000;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Newton()
		{
		}
	}
}
