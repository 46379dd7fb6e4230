/*
 * Keeps one unit family's entries in a dictionary shared with the caller: push adds or replaces
 * one unit, and Clear removes only that family's units.
 */
using System.Collections.Generic;
using System.Linq;

namespace ixtaro.numerics
{
	internal class AvailableFamilyUnits
	{
		private readonly Dictionary<unit_info, unit_info_data> units;
		private readonly UnitFamily family;

		public AvailableFamilyUnits(Dictionary<unit_info, unit_info_data> units, UnitFamily family)
		{
			this.units = units;
			this.family = family;
		}

		public void push(unit_info unit) => units[unit] = unit.data!.Value;

		public void Clear()
		{
			// The keys are copied to a list first, because removing entries while enumerating the
			// dictionary would throw.
			foreach (var unit in units.Where(it => it.Value.Family == family).Select(it => it.Key).ToList())
			{
				units.Remove(unit);
			}
		}
	}
}
