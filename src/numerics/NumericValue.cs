/*
 * Immutable number paired with an error reference, plus shared MinValue, MaxValue and NaN
 * instances and a conversion constant.
 */
namespace jalrofen.numerics
{
    internal readonly struct NumericValue
    {
        public static readonly NumericValue MinValue;
        public static readonly NumericValue MaxValue;
        public static readonly NumericValue NaN;

        public const double ERROR_REFERENCE_CONVERSION = 2e-15;

        public readonly double value;
        public readonly double errorReference;
    }
}
