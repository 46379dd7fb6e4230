using System.Runtime.CompilerServices;
using ixtaro.numerics;

namespace ixsavo.model.limits;

/// <summary>
/// Records a tension limit with separate allowed values for yielding and for rupture, an overall
/// allowed value, per-span values, a vector and the tension strength breakdown. The three doubles
/// and the breakdown are fixed at creation, while the per-span array and the vector can be replaced
/// afterwards.
/// </summary>
internal record tension_limit {
    private readonly double? allowableYielding;
    private readonly double? allowableRupture;
    /// <summary>
    /// Each of these doubles is null when not supplied in the initializer, which is distinct from a
    /// value of 0.
    /// </summary>
    private readonly double? allowable;
    private NumericValue[]? allowableBySpan;
    private NumericVector? allowableVector;
    private readonly strength.tension_strength allowableBreakdown;
    
    public double? allowedYielding {
        [MethodImpl(MethodImplOptions.NoInlining)]
        init { allowableYielding = value; }
    }

    public double? allowedRupture {
        [MethodImpl(MethodImplOptions.NoInlining)]
        init { allowableRupture = value; }
    }

    public double? allowed {
        [MethodImpl(MethodImplOptions.NoInlining)]
        init { this.allowable = value; }
    }

    public NumericValue[]? allowedBySpan {
        [MethodImpl(MethodImplOptions.NoInlining)]
        set { allowableBySpan = value; }
    }

    public NumericVector? allowedVector {
        [MethodImpl(MethodImplOptions.NoInlining)]
        set { allowableVector = value; }
    }

    public strength.tension_strength allowedBreakdown {
        [MethodImpl(MethodImplOptions.NoInlining)]
        init {allowableBreakdown = value; }
    }
}
