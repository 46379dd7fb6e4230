/*
 * Holds six coefficient vectors (force, forceX, moment, theta, delta and deltaX) for the stretch
 * between a left and a right bound. Being a struct, it is copied on assignment and whenever a
 * property returns it, so setting a member changes only that copy. A default instance has default
 * bounds and default vectors.
 */
using System.Runtime.CompilerServices;
using ixtaro.numerics;

namespace ixsavo.model.equations;

internal struct coefficient_equations {
    /// <summary>
    /// A compile-time constant, read as coefficient_equations.NUMBER_OF_COEFFICIENTS without
    /// needing an instance.
    /// </summary>
    public const int NUMBER_OF_COEFFICIENTS = 6;

    private NumericValue leftBound;
    private NumericValue rightBound;
    /// <summary>
    /// Each vector has a plain getter and a setter marked NoInlining, so the JIT keeps every write
    /// as a separate call rather than folding it into the caller.
    /// </summary>
    private NumericVector forceCoeff;
    private NumericVector forceXCoeff;
    private NumericVector momentCoeff;
    private NumericVector thetaCoeff;
    private NumericVector deltaCoeff;
    private NumericVector deltaXCoeff;
    
    public NumericValue left {
        get => leftBound;
        [MethodImpl(MethodImplOptions.NoInlining)]
        set { leftBound = value; }
    }
    
    public NumericValue right {
        get => rightBound;
        [MethodImpl(MethodImplOptions.NoInlining)]
        set { rightBound = value; }
    }
    
    public NumericVector forceCoefficients {
        get => forceCoeff;
        [MethodImpl(MethodImplOptions.NoInlining)]
        set { forceCoeff = value; }
    }
    
    public NumericVector forceXCoefficients {
        get => forceXCoeff;
        [MethodImpl(MethodImplOptions.NoInlining)]
        set { forceXCoeff = value; }
    }
    
    public NumericVector momentCoefficients {
        get => momentCoeff;
        [MethodImpl(MethodImplOptions.NoInlining)]
        set { momentCoeff = value; }
    }
    
    public NumericVector thetaCoefficients {
        get => thetaCoeff;
        [MethodImpl(MethodImplOptions.NoInlining)]
        set { thetaCoeff = value; }
    }
    
    public NumericVector deltaCoefficients {
        get => deltaCoeff;
        [MethodImpl(MethodImplOptions.NoInlining)]
        set { deltaCoeff = value; }
    }
    
    public NumericVector deltaXCoefficients {
        get => deltaXCoeff;
        [MethodImpl(MethodImplOptions.NoInlining)]
        set { deltaXCoeff = value; }
    }
}
