using System.Runtime.CompilerServices;

namespace ixsavo.model.strength;

internal record flexure_strength {
    private readonly strength_result yieldingResult;
    private readonly strength_result lateralTorsionalBucklingResult;
    private readonly strength_result localBucklingResult;
    private readonly strength_result flangeLocalBucklingResult;
    private readonly strength_result compressionFlangeLocalBucklingResult;
    private readonly strength_result webLocalBucklingResult;
    private readonly strength_result compressionStemLocalBucklingResult;
    private readonly strength_result compressionFlangeYieldingResult;
    private readonly strength_result tensionFlangeYieldingResult;
    private readonly strength_result legLocalBucklingResult;

    public strength_result yielding {
        [MethodImpl(MethodImplOptions.NoInlining)]
        init { yieldingResult = value; }
    }

    public strength_result lateralTorsionalBuckling {
        [MethodImpl(MethodImplOptions.NoInlining)]
        init { lateralTorsionalBucklingResult = value; }
    }

    public strength_result localBuckling {
        [MethodImpl(MethodImplOptions.NoInlining)]
        init { localBucklingResult = value; }
    }

    public strength_result flangeLocalBuckling {
        [MethodImpl(MethodImplOptions.NoInlining)]
        init { flangeLocalBucklingResult = value; }
    }

    public strength_result compressionFlangeLocalBuckling {
        [MethodImpl(MethodImplOptions.NoInlining)]
        init { compressionFlangeLocalBucklingResult = value; }
    }

    public strength_result webLocalBuckling {
        [MethodImpl(MethodImplOptions.NoInlining)]
        init { webLocalBucklingResult = value; }
    }

    public strength_result compressionStemLocalBuckling {
        [MethodImpl(MethodImplOptions.NoInlining)]
        init { compressionStemLocalBucklingResult = value; }
    }

    public strength_result compressionFlangeYielding {
        [MethodImpl(MethodImplOptions.NoInlining)]
        init { compressionFlangeYieldingResult = value; }
    }

    public strength_result tensionFlangeYielding {
        [MethodImpl(MethodImplOptions.NoInlining)]
        init { tensionFlangeYieldingResult = value; }
    }

    public strength_result legLocalBuckling {
        [MethodImpl(MethodImplOptions.NoInlining)]
        init { legLocalBucklingResult = value; }
    }
}
