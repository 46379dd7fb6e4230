/*
 * Immutable tension-check factors, with separate safety and resistance factors for yielding and
 * for rupture, plus a factor applied for effective net area.
 */
using ixsavo.model.calculation;

namespace ixsavo.model.calculation {
    internal record tension_params {
        public double yieldingSafetyFactor { get; init; }
        public double ruptureSafetyFactor { get; init; }
        public double yieldingResistanceFactor { get; init; }
        public double ruptureResistanceFactor { get; init; }
        public double effectiveNetAreaFactor { get; init; }
    }
}
