using System.Linq;

using jalrofen.numerics;
using ixtaro.numerics;
using ixsavo.model.design.loads;
using ixsavo.model.plots;

namespace ixsavo.solver
{
	/// <summary>
	/// Static holder for the equilibrium tolerance, where 0.000001 is one part in a million.
	/// </summary>
	static class EquilibriumChecks
	{
		// The value of something as a proportion of its equilibrium value.
		// e.g. 1.0 is unity equilibrium ratio, or perfectly balanced.
		// Equilibrium ratios above the threshold value are just shy of
		// being indistinguishable from zero.
		private const double EQUILIBRIUM_RATIO_THRESHOLD = 0.000001;
	}
}
