using beamer.common.render;

namespace ixsavo.view.beam.controller
{
	/// <summary>
	/// Left, Center and Right come first, so they hold the values 0 to 2.
	/// </summary>
	enum ClickTypes
	{
		Left, Center, Right,
		/// <summary>The load's direction: across the beam or along it.</summary>
		YAXIS_FORCE, XAXIS_FORCE
	}
}
