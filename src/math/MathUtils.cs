/*
 * Holds significant-figure constants and swap overloads that take both operands by ref, so they
 * can act on the caller's own variables.
 */
using ixtaro.numerics;
using System.Runtime.CompilerServices;

namespace jalrofen.utils
{
    internal static class MathUtils
    {
        internal const int CLEAN_SIGNIFICANT_FIGURES_THRESHOLD = 13;
        private const double SIGNIFICANT_FIGURES_THRESHOLD_ERROR = 1e-14;

[MethodImpl(MethodImplOptions.NoInlining)]
public static void swap<T>(ref T a, ref T b)
{
}

/// <summary>
/// For double arguments C# prefers this non-generic overload over swap&lt;T&gt;, since non-generic
/// candidates win ties.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void swap(ref double a, ref double b)
{
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void swap(ref NumericValue a, ref NumericValue b)
{
}

}
}
