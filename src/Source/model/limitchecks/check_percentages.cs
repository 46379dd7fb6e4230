using System.Runtime.CompilerServices;

namespace ixsavo.model.limitchecks;

public struct check_percentages {
    private double? @override;
    
    public double? overall {
        get => @override;
        [MethodImpl(MethodImplOptions.NoInlining)]
        set { @override = value; }
    }
}
