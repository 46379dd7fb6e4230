/*
 * Gathers the results of ten flexural strength checks, from yielding and lateral-torsional
 * buckling to local buckling of flanges, web, stem and leg, each stored as its own
 * strength_result. Every property is fixed after creation, so set them in an object initializer or
 * use a with-expression to copy the record with one result changed. A check left out of the
 * initializer stays null, which is not the same as a strength_result marked notApplicable; reading
 * result on it throws. Two instances are equal when each of the ten results is equal under
 * strength_result's own value equality.
 */
using System.Runtime.CompilerServices;

namespace ixsavo.model.strength;

internal record flexure_strength {
    private readonly strength_result yieldingResult;
    private readonly strength_result lateralTorsionalBucklingResult;
    private readonly strength_result localBucklingResult;
    /// <summary>
    /// The general, flange and compression-flange local buckling results are stored independently,
    /// and none is derived from another, so each must be set on its own.
    /// </summary>
    private readonly strength_result flangeLocalBucklingResult;
    private readonly strength_result compressionFlangeLocalBucklingResult;
    private readonly strength_result webLocalBucklingResult;
    private readonly strength_result compressionStemLocalBucklingResult;
    /// <summary>
    /// Compression-flange and tension-flange yielding are likewise kept apart from the overall
    /// yielding result above.
    /// </summary>
    private readonly strength_result compressionFlangeYieldingResult;
    private readonly strength_result tensionFlangeYieldingResult;
    private readonly strength_result legLocalBucklingResult;

    public strength_result yielding {
        get => yieldingResult;
        [MethodImpl(MethodImplOptions.NoInlining)]
        init { yieldingResult = value; }
    }

    public strength_result lateralTorsionalBuckling {
        get => lateralTorsionalBucklingResult;
        [MethodImpl(MethodImplOptions.NoInlining)]
        init { lateralTorsionalBucklingResult = value; }
    }

    public strength_result localBuckling {
        get => localBucklingResult;
        [MethodImpl(MethodImplOptions.NoInlining)]
        init { localBucklingResult = value; }
    }

    public strength_result flangeLocalBuckling {
        get => flangeLocalBucklingResult;
        [MethodImpl(MethodImplOptions.NoInlining)]
        init { flangeLocalBucklingResult = value; }
    }

    public strength_result compressionFlangeLocalBuckling {
        get => compressionFlangeLocalBucklingResult;
        [MethodImpl(MethodImplOptions.NoInlining)]
        init { compressionFlangeLocalBucklingResult = value; }
    }

    public strength_result webLocalBuckling {
        get => webLocalBucklingResult;
        [MethodImpl(MethodImplOptions.NoInlining)]
        init { webLocalBucklingResult = value; }
    }

    public strength_result compressionStemLocalBuckling {
        get => compressionStemLocalBucklingResult;
        [MethodImpl(MethodImplOptions.NoInlining)]
        init { compressionStemLocalBucklingResult = value; }
    }

    public strength_result compressionFlangeYielding {
        get => compressionFlangeYieldingResult;
        [MethodImpl(MethodImplOptions.NoInlining)]
        init { compressionFlangeYieldingResult = value; }
    }

    public strength_result tensionFlangeYielding {
        get => tensionFlangeYieldingResult;
        [MethodImpl(MethodImplOptions.NoInlining)]
        init { tensionFlangeYieldingResult = value; }
    }

    public strength_result legLocalBuckling {
        get => legLocalBucklingResult;
        [MethodImpl(MethodImplOptions.NoInlining)]
        init { legLocalBucklingResult = value; }
    }
}
