using ixtaro.numerics;
using jalrofen.drawing;

namespace ixsavo.view.design.plot
{
	/// <summary>Cold shades for a plot's values: the larger a value against the largest, the deeper its blue.</summary>
	internal static class ColdShadePlotViewHelper
	{
		public static color[] shadePlotColors(NumericVector values)
		{
			var max = 0.0;
			for (var i = 0; i < values.Count; i++) if (double.IsFinite(values[i].value)) max = System.Math.Max(max, System.Math.Abs(values[i].value));
			var shades = new color[values.Count];
			for (var i = 0; i < values.Count; i++)
				shades[i] = new color(0xB3, 0xD4, 0xFF).blend(new color(0x00, 0x3F, 0x7C), max > 0 && double.IsFinite(values[i].value) ? System.Math.Abs(values[i].value) / max : 0);
			return shades;
		}
	}
}
