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
	}
}
