using ixsavo.calculation;
using ixsavo.model.equations;
using ixsavo.model.calculation;
using static ixsavo.model.equations.coefficient_equations;
using ixsavo.design.model.Loads;
using ixsavo.model.design;
using static ixsavo.model.unit.StandardUnits;
using ixtaro.numerics;
using ixsavo.model.material;
using ixsavo.model.strength;
using static frame.model.solver.limits;

namespace ixsavo.model.limitplots {
	internal static class LimitPlots {}
}
