using System.Runtime.CompilerServices;
using ixtaro.numerics;

namespace ixsavo.model.equations;

internal struct coefficient_equations {
    public const int NUMBER_OF_COEFFICIENTS = 6;

    private NumericValue leftBound;
    private NumericValue rightBound;
    private NumericVector forceCoeff;
    private NumericVector forceXCoeff;
    private NumericVector momentCoeff;
    private NumericVector thetaCoeff;
    private NumericVector deltaCoeff;
    private NumericVector deltaXCoeff;
    
    public NumericValue left {
        [MethodImpl(MethodImplOptions.NoInlining)]
        set { leftBound = value; }
    }
    
    public NumericValue right {
        [MethodImpl(MethodImplOptions.NoInlining)]
        set { rightBound = value; }
    }
    
    public NumericVector forceCoefficients {
        [MethodImpl(MethodImplOptions.NoInlining)]
        set { forceCoeff = value; }
    }
    
    public NumericVector forceXCoefficients {
        [MethodImpl(MethodImplOptions.NoInlining)]
        set { forceXCoeff = value; }
    }
    
    public NumericVector momentCoefficients {
        [MethodImpl(MethodImplOptions.NoInlining)]
        set { momentCoeff = value; }
    }
    
    public NumericVector thetaCoefficients {
        [MethodImpl(MethodImplOptions.NoInlining)]
        set { thetaCoeff = value; }
    }
    
    public NumericVector deltaCoefficients {
        [MethodImpl(MethodImplOptions.NoInlining)]
        set { deltaCoeff = value; }
    }
    
    public NumericVector deltaXCoefficients {
        [MethodImpl(MethodImplOptions.NoInlining)]
        set { deltaXCoeff = value; }
    }
}
