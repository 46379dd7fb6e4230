/*
 * Holds the effective net area factor, 0.75, used when a design's limits set none.
 */
using ixtaro.numerics;
using ixsavo.calculation;
using ixsavo.model.calculation;
using static frame.model.solver.limits;
using static ixsavo.model.unit.StandardUnits;

namespace ixsavo.model.limitplots {
	internal static class TensionLimit {
		public const double defaultEffectiveNetAreaFactor = 0.75;
	}
}
