using System.Runtime.CompilerServices;
using ixtaro.numerics;

namespace ixsavo.model.limits;

/// <summary>
/// Records a flexure limit per span: allowed values, a plotted vector, a strength breakdown per
/// span and span indices. Each can be assigned only in an object initializer or a with-expression.
/// </summary>
internal record flexure_limit {
    private readonly NumericValue[]? allowableBySpan;
    private readonly NumericVector? allowableFunction;
    /// <summary>
    /// Record equality compares these arrays by reference, so two limits holding equal contents in
    /// separate arrays are not equal.
    /// </summary>
    private readonly strength.flexure_strength[]? allowableBreakdownBySpan;
    private readonly int[]? spanIndices;

    public NumericValue[]? allowedBySpan {
        [MethodImpl(MethodImplOptions.NoInlining)]
        init { allowableBySpan = value; }
    }

    public NumericVector? allowedPlot {
        [MethodImpl(MethodImplOptions.NoInlining)]
        init { allowableFunction = value; }
    }

    public strength.flexure_strength[]? allowedBreakdownBySpan {
        [MethodImpl(MethodImplOptions.NoInlining)]
        init { allowableBreakdownBySpan = value; }
    }

    public int[]? spanIndex {
        [MethodImpl(MethodImplOptions.NoInlining)]
        init { spanIndices = value; }
    }
}
