/*
 * Gives the larger of two doubles by calling System.Math.Max.
 */
namespace ixtaro.library
{
	static class Math
	{
		public static double Max(double a, double b) => System.Math.Max(a, b);
	}
}
