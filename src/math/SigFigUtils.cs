/*
 * Splits a double into a base-N mantissa, rounded to a given number of places, and an integer
 * exponent.
 */
using System;
using System.Runtime.CompilerServices;

namespace jalrofen.utils
{
internal static class SigFigUtils
{

[MethodImpl(MethodImplOptions.NoInlining)]
static SigFigUtils() { }

/// <summary>
/// Math.Round accepts at most 15 fractional digits.
/// </summary>
private const int maxRoundingDigits = 15;

[MethodImpl(MethodImplOptions.NoInlining)]
private static void roundExponentToPowerOfN(
    double value, int N, int places,
    out double newValue, out int exp)
{
    var valuePow = (int) Math.Log(Math.Abs(value), N);

    // Rounding can carry the mantissa up to N: 999.96, N 10, places 1 starts at exponent 2, 9.9996
    // rounds to 10.0, so exponent becomes 3 and the mantissa 1.0.
    while (Math.Abs(Math.Round(value / Math.Pow(N, valuePow), places)) >= N) { ++valuePow; }
    while (Math.Abs(Math.Round(value / Math.Pow(N, valuePow), places)) < 1) { --valuePow; }

    newValue = Math.Round(value / Math.Pow(N, valuePow), places);
    exp = valuePow;
}

}

}
