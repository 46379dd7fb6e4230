using ixtaro.numerics;
using ixsavo.view.beam;

namespace ixsavo.view.design.plot.ruler
{
	/// <summary>One bar of the ruler: its label, the controller that edits it and the units it shows.</summary>
	internal class LengthRuler
	{
		public unit_info? displayUnitsInfo;
		public Label label;
		public BindableLabelController controller;
		/// <summary>Whether dragging the bar stops at the other one.</summary>
		public bool draggingLimit;
	}

	internal static class RulerUnits
	{
		/// <summary>The value in these units (the reference units where none are set).</summary>
		public static value_with_units get(this unit_info? units, double value) => value_with_units.fromDouble(value, units ?? default);
	}
}
