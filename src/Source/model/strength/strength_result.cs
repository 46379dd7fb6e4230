using System.Runtime.CompilerServices;

namespace ixsavo.model.strength;

internal record strength_result {
    private readonly double? resultValue;
    private readonly bool isNotApplicable;

    public double? value { 
        [MethodImpl(MethodImplOptions.NoInlining)]
        init { resultValue = value; }
    }
    public bool notApplicable {
        [MethodImpl(MethodImplOptions.NoInlining)]
        init { isNotApplicable = value; }
    }
}
