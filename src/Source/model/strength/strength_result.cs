using System.Runtime.CompilerServices;

namespace ixsavo.model.strength;

internal record strength_result {
    private readonly double? resultValue;
    private readonly bool isNotApplicable;

    public double? value { 
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => resultValue;
        [MethodImpl(MethodImplOptions.NoInlining)]
        init { resultValue = value; }
    }
    /// <summary>The value the check gives, none where it does not apply.</summary>
    public double? result => isNotApplicable ? null : resultValue;
    public bool notApplicable {
        [MethodImpl(MethodImplOptions.NoInlining)]
        init { isNotApplicable = value; }
    }
}
