using System.Collections.Generic;
using System.Linq;
using ixtaro.numerics;
using ixsavo.model.design.loads;

namespace ixsavo.view.design.controller
{
	static class DesignLoads
	{
		/// <summary>The loads that lie on the beam: those placed past its length are dropped.</summary>
		public static HashSet<LoadModel>? normalize(HashSet<LoadModel>? loads, value_with_units? length) =>
			loads == null || length == null ? loads
				: loads.Where(l => l.position.ValueInDefaultUnits <= length.Value.ValueInDefaultUnits).ToHashSet(loads.Comparer);
	}
}
