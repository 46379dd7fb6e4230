using System.Runtime.CompilerServices;

namespace ixsavo.model.strength;

/// <summary>
/// Holds three shear strength results: a general one, one for webs without tension field action,
/// and one for interior web panels with field action. Each is assigned only at creation and is null
/// if left out.
/// </summary>
internal record shear_strength {
    /// <summary>
    /// Two instances are equal when all three results are equal by strength_result's value
    /// equality.
    /// </summary>
    private readonly strength_result shearResult;
    private readonly strength_result websWithoutTensionFieldActionResult;
    private readonly strength_result interiorWebPanelsWithFieldActionResult;

    public strength_result shear {
        get => shearResult;
        [MethodImpl(MethodImplOptions.NoInlining)]
        init { shearResult = value; }
    }

    public strength_result websWithoutTensionFieldAction {
        get => websWithoutTensionFieldActionResult;
        [MethodImpl(MethodImplOptions.NoInlining)]
        init { websWithoutTensionFieldActionResult = value; }
    }

    public strength_result interiorWebPanelsWithFieldAction {
        get => interiorWebPanelsWithFieldActionResult;
        [MethodImpl(MethodImplOptions.NoInlining)]
        init { interiorWebPanelsWithFieldActionResult = value; }
    }
}
