/*
 * Reads the double held by a NumericValue, taken by read-only reference.
 */
namespace ixtaro.numerics
{
    internal static class NumericValueHelper
    {
        public static double NumericValue(in NumericValue value) => value.value;
    }
}
