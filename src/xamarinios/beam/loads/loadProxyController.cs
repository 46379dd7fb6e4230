/*
 * Mirrors another label controller: anchor, invalidation and numpad reading go to the wrapped
 * controller, the text shows its value times factor, and typed values are divided by factor before
 * being written back.
 */
using ixtaro.numerics;
using ixsavo.view.beam;
using ixsavo.view.numpad;

namespace ixsavo.view.beam.loads
{
	/// <summary>A label that stands for another's value scaled by factor, at that label's place (the half-span marker of a fixed support).</summary>
	class loadProxyController : BindableLabelController
	{
		readonly BindableLabelController loadController;
		readonly double factor;

		public loadProxyController(BindableLabelController loadController, double factor)
		{
			this.loadController = loadController;
			this.factor = factor;
		}

		public override jalrofen.vectors.Vector anchor => loadController.anchor;
		public override string text
		{
			get
			{
				var v = loadController.MarkerValue;
				// Blank when the units have no name id; otherwise value × factor is rounded to
				// three places, so 2.5 with a factor of 0.5 gives "1.25" and the unit name.
				return v.units.nameId == null ? "" : System.Math.Round(v.value * factor, 3).ToString(System.Globalization.CultureInfo.InvariantCulture) + " " + v.units.name();
			}
		}

		public override void invalidate() => loadController.invalidate();
		public override void writeToModel(double? nullableValue, double nonNullableValue, unit_info units) =>
			loadController.writeToModel(nullableValue / factor, nonNullableValue / factor, units);
		public override NumpadState readFromModel() => loadController.readFromModel();
	}
}
