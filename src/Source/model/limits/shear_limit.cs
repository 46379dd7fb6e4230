using System.Runtime.CompilerServices;
using ixtaro.numerics;

namespace ixsavo.model.limits;

/// <summary>
/// Mirrors compression_limit for shear. It has an allowed value, per-span values and a vector that
/// can each be set later, and a shear strength breakdown that only an initializer or a
/// with-expression can assign.
/// </summary>
internal record shear_limit {
    private NumericValue? allowable;
    private NumericValue[]? allowableBySpan;
    private NumericVector? allowableVector;
    /// <summary>
    /// Stays null unless allowedBreakdown is given at creation, since the field is readonly and has
    /// no other setter.
    /// </summary>
    private readonly strength.shear_strength allowableBreakdown;

    public NumericValue? allowed {
        [MethodImpl(MethodImplOptions.NoInlining)]
        set { allowable = value; }
    }

    public NumericValue[]? allowedBySpan {
        [MethodImpl(MethodImplOptions.NoInlining)]
        set { allowableBySpan = value; }
    }

    public NumericVector? allowedVector {
        [MethodImpl(MethodImplOptions.NoInlining)]
        set { allowableVector = value; }
    }

    public strength.shear_strength allowedBreakdown {
        [MethodImpl(MethodImplOptions.NoInlining)]
        init { allowableBreakdown = value; }
    }
}
