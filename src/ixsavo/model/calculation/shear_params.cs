/*
 * Immutable shear factors for a check, with an optional stiffener spacing and a write-only display
 * flag.
 */
namespace ixsavo.model.calculation {
    internal record shear_params {
        public double safetyFactor { get; init; }
        public double resistanceFactor { get; init; }
        public double? stiffenerSpacing { get; init; }
        public bool displayStiffenerSpacing { set; private get; }
    }
}
