/*
 * Pairs the yielding and rupture results of a tension check. Both are set only at creation, and
 * one left out stays null rather than being marked not applicable.
 */
using System.Runtime.CompilerServices;

namespace ixsavo.model.strength;

internal record tension_strength {
    private readonly strength_result yieldingResult;
    private readonly strength_result ruptureResult;

    public strength_result yielding {
        get => yieldingResult;
        [MethodImpl(MethodImplOptions.NoInlining)]
        init { yieldingResult = value; }
    }

    public strength_result rupture {
        get => ruptureResult;
        [MethodImpl(MethodImplOptions.NoInlining)]
        init { ruptureResult = value; }
    }
}
