/*
 * Extension methods on double that hand the value to System.Math: clamping into a range, rounding,
 * and rounding up.
 */
namespace ixtaro.numerics
{
    internal static class numeric
    {
        /// <summary>The value held within [min, max].</summary>
        public static double squish(this double value, double min, double max) => System.Math.Clamp(value, min, max);

        /// <summary>
        /// Math.Round's default sends ties to the even integer, so 2.5 gives 2.
        /// </summary>
        public static double round(this double value) => System.Math.Round(value);

        public static double ceiling(this double value) => System.Math.Ceiling(value);
    }
}
