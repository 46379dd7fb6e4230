using System.Collections.Generic;
using ns_parametric;

namespace ixsavo.view.design.controller
{
	/// <summary>The tapes measured along the beam, by property group, and whether they read absolute x coordinates.</summary>
	class tape_diagrams
	{
		readonly Dictionary<string, List<tape_config>> groups = new Dictionary<string, List<tape_config>>();
		bool absolute;
		public bool saved { get; private set; }

		/// <summary>Whether the tapes read absolute coordinates.</summary>
		public bool off_irrational_50 => absolute;

		/// <summary>Adds the tape to the group unless one of that name is there; whether it was added.</summary>
		public bool add(string group, tape_config tape)
		{
			if (!groups.TryGetValue(group, out var tapes)) groups[group] = tapes = new List<tape_config>();
			if (tapes.Exists(t => t.name == tape.name)) return false;
			tapes.Add(tape);
			saved = false;
			return true;
		}

		public void toggle_absolute_x_coordinates(bool? value = null)
		{
			absolute = value ?? !absolute;
			saved = false;
		}

		public void save_changes(object sender) => saved = true;

		/// <summary>The position along the beam (m) the horizontal ruler points the diagrams at, and the tape it reads.</summary>
		public (double x, jalrofen.numeric.nested.option<int> tape)? xLogicalPosition { get; private set; }
		public void gotoXLogicalPosition(double x, jalrofen.numeric.nested.option<int> tape) => xLogicalPosition = (x, tape);

		/// <summary>The range of the cross-section's depth the vertical ruler selects for the stress profiles; none for all of it.</summary>
		public ixsavo.model.calculation.vertical_range? maxInternalStressVerticalRange { get; private set; }
		public void setMaxInternalStressVerticalRangeInput(ixsavo.model.calculation.vertical_range? range) => maxInternalStressVerticalRange = range;
	}
}
