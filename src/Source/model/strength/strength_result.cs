using System.Runtime.CompilerServices;

namespace ixsavo.model.strength;

/// <summary>
/// value keeps its number even when notApplicable is set; result is the reading that honours the
/// flag.
/// </summary>
internal record strength_result {
    private readonly double? resultValue;
    private readonly bool isNotApplicable;

    /// <summary>
    /// For example available(200, 0.5) stores 100 here; available(null, 0.5) leaves this null and
    /// sets notApplicable.
    /// </summary>
    public double? value { 
        get => resultValue;
        [MethodImpl(MethodImplOptions.NoInlining)]
        init { resultValue = value; }
    }
    /// <summary>The value the check gives, none where it does not apply.</summary>
    public double? result => isNotApplicable ? null : resultValue;
    public bool notApplicable {
        get => isNotApplicable;
        [MethodImpl(MethodImplOptions.NoInlining)]
        init { isNotApplicable = value; }
    }

    /// <summary>The available strength: the nominal one times the method's factor (φ, or 1/Ω); not applicable without one.</summary>
    public static strength_result available(double? nominal, double factor) =>
        nominal is { } n ? new strength_result { value = n * factor } : new strength_result { notApplicable = true };
}
