/*
 * Holds a stretch of the beam between a left and a right bound, a flag for the last stretch, and a
 * list of named coefficient sets. Every property is set-only, so none of these values can be read
 * back through this class.
 */
using System.Runtime.CompilerServices;
using ixtaro.numerics;

namespace ixsavo.model.equations;

internal class CombinationsEquationPartition {
    private NumericValue leftBound;
    private NumericValue rightBound;
    private bool lastFlag;
    /// <summary>
    /// Each entry pairs a name with its own coefficient_equations value, which is a struct and so
    /// sits in the array as a copy.
    /// </summary>
    private (string name, coefficient_equations coefficients)[] list;

    public NumericValue left {
        [MethodImpl(MethodImplOptions.NoInlining)]
        set { leftBound = value; }
    }
    
    public NumericValue right {
        [MethodImpl(MethodImplOptions.NoInlining)]
        set { rightBound = value; }
    }

    public bool isLast {
        [MethodImpl(MethodImplOptions.NoInlining)]
        set { lastFlag = value; }
    }
    
    public (string name, coefficient_equations coefficients)[] equations {
        [MethodImpl(MethodImplOptions.NoInlining)]
        set { list = value; }
    }
}
