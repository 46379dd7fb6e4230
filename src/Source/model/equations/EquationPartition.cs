/*
 * Describes one partition of the beam by its two bounds and a last flag, and carries one aggregate
 * coefficient set for it. Unlike the combinations form, every property here can be read back, and
 * order0 and order1 read the bound values for sorting.
 */
using System.Runtime.CompilerServices;
using ixtaro.numerics;

namespace ixsavo.model.equations;

internal class EquationPartition {
    private NumericValue leftBound;
    private NumericValue rightBound;
    private bool lastFlag;
    private coefficient_equations aggregateCoefficients;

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
    
    public bool isLast {
        get => lastFlag;
        [MethodImpl(MethodImplOptions.NoInlining)]
        set { lastFlag = value; }
    }
    
    /// <summary>The keys partitions are ordered by along the beam: their left end, then their right end.</summary>
    public double order0 => leftBound.value;
    public double order1 => rightBound.value;

    /// <summary>
    /// The getter returns a copy of the struct, so assigning to a member of it in place does not
    /// compile. Read it, change the copy, then assign it back.
    /// </summary>
    public coefficient_equations aggregate {
        get => aggregateCoefficients;
        [MethodImpl(MethodImplOptions.NoInlining)]
        set { aggregateCoefficients = value; }
    }
}
