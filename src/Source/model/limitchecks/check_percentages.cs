using System.Runtime.CompilerServices;

namespace ixsavo.model.limitchecks;

public struct check_percentages {
    /// <summary>
    /// The @ lets the keyword override serve as the field name.
    /// </summary>
    private double? @override;

    /// <summary>The colour of a failed check.</summary>
    internal static readonly jalrofen.drawing.color Red = jalrofen.drawing.color.red;

    /// <summary>The share of the capacity left (1: unused), and the worst check's ratio when there is one.</summary>
    public double safety { get; set; }
    public double? condition { get; set; }
    
    /// <summary>
    /// Set apart from safety and condition; null when no overall value was given.
    /// </summary>
    public double? overall {
        get => @override;
        [MethodImpl(MethodImplOptions.NoInlining)]
        set { @override = value; }
    }
}
