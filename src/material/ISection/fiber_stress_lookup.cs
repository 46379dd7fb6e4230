using jalrofen.numerics;
using ixtaro.numerics;

namespace ixsavo.model.material
{
    /// <summary>
    /// Asserts there is a result for the supplied steel fiber stress and whether the demand exceeds the strength.
    /// </summary>
    internal struct fiber_stress_lookup
    {

        /// <summary>
        /// Null means no strength result. The exceedance flag only has meaning when a value is
        /// present.
        /// </summary>
        public (value_with_units strength, bool demandExceedsStrength)? effectivePositiveExtremeFiberStrength { set => _effectivePositiveExtremeFiberStrength = value; }
        public (value_with_units strength, bool demandExceedsStrength)? _effectivePositiveExtremeFiberStrength;

        public (value_with_units strength, bool demandExceedsStrength)? effectiveNegativeExtremeFiberStrength { set => _effectiveNegativeExtremeFiberStrength = value; }
        public (value_with_units strength, bool demandExceedsStrength)? _effectiveNegativeExtremeFiberStrength;

        // the actual supplied extreme fiber stress; distilled to sufficient specificity for display
        public (value_with_units stress, bool replaceStressResult)? materialExtremeFiberStress { set => _materialExtremeFiberStress = value; }
        public (value_with_units stress, bool replaceStressResult)? _materialExtremeFiberStress;

        /// <summary>
        /// Same shape as the positive-side stress. Each of these stays null until assigned,
        /// independently of the others.
        /// </summary>
        public (value_with_units stress, bool replaceStressResult)? materialExtremeFiberStressNegative { set => _materialExtremeFiberStressNegative = value; }
        public (value_with_units stress, bool replaceStressResult)? _materialExtremeFiberStressNegative;

        /// <summary>
        /// The YY variant is likewise nullable and carries its own replaceStressResult flag.
        /// </summary>
        public (value_with_units stress, bool replaceStressResult)? materialExtremeFiberStressYY { set => _materialExtremeFiberStressYY = value; }
        public (value_with_units stress, bool replaceStressResult)? _materialExtremeFiberStressYY;

    }
}
