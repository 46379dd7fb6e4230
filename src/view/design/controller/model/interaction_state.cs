/*
 * Holds what the user has selected: a load, given by its id and an optional interval, and a
 * section of the diagrams, given by its base interval id.
 */
using jalrofen.numeric.nested;

namespace ixsavo.view.design.controller
{
	/// <summary>What the user has selected: a load, and a section of the diagrams.</summary>
	class interaction_state
	{
		public class load_selection
		{
			public (string id, option<string> interval)? selected { get; private set; }
			/// <summary>
			/// Replaces any earlier selection; selected stays null until the first call, and
			/// nothing here clears it.
			/// </summary>
			public void select((string id, option<string> interval) load) => selected = load;
		}

		public class selection_state
		{
			public readonly load_selection load = new load_selection();
		}

		public class selected_section
		{
			public string BaseIntervalId;
		}

		public class diagrams_state
		{
			public selected_section aSelectedSection;
		}

		public readonly selection_state selection = new selection_state();
		public diagrams_state diagrams = new diagrams_state();
	}
}
