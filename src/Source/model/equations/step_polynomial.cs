/*
 * Describes one piece of a piecewise polynomial: the interval it covers, whether its right end is
 * inclusive, and its coefficient vector. All four properties are set-only.
 */
using System.Runtime.CompilerServices;
using ixtaro.numerics;

namespace ixsavo.model.equations;

internal struct step_polynomial {
    private NumericValue leftBound;
    private NumericValue rightBound;
    /// <summary>
    /// Holds false in a new or default instance until rightInclusive is set.
    /// </summary>
    private bool rightIsInclusive;
    private NumericVector coeff;

    public NumericValue left {
        [MethodImpl(MethodImplOptions.NoInlining)]
        set { leftBound = value; }
    }
    
    public NumericValue right {
        [MethodImpl(MethodImplOptions.NoInlining)]
        set { rightBound = value; }
    }
    
    public bool rightInclusive {
        [MethodImpl(MethodImplOptions.NoInlining)]
        set { rightIsInclusive = value; }
    }
    
    public NumericVector coefficients {
        [MethodImpl(MethodImplOptions.NoInlining)]
        set { coeff = value; }
    }
}
