using ixtaro.drawing.structuredtext;
using ixtaro.numerics.Semantics;
using jalrofen.drawing;
using jalrofen.vectors;

namespace ixsavo.view.min.plot;

/// <summary>What PlotDrawing needs to lay a plot out on the screen: scales, fonts, brushes and the axis labels.</summary>
internal partial record PlotSettings
{
	/// <summary>Screen points per drawing unit, and the display's pixels per point.</summary>
	public double realScaling { get; set; } = 1;
	public double displayScale { get; set; } = 1;
	/// <summary>The size of the drawing on the screen.</summary>
	public Vector displayResolution { get; set; }
	/// <summary>The height of the vertical ticks, in text lines.</summary>
	public double verticalTicksHeightRatio { get; set; } = 1;
	public plot_font font { get; set; } = new plot_font(Font.Default.scale(10.0 / 12));
	public SolidBrush textBrush => new SolidBrush(captionColor);
	public SolidBrush labelTextBrush => new SolidBrush(subcaptionColor);
	/// <summary>The scale written under the plot, and the unit written at its left.</summary>
	public string scaleLabel { get; set; } = "";
	public string unitChar { get; set; } = "";
	public bool canShowScaleLabel => !string.IsNullOrEmpty(scaleLabel);
	public bool canShowUnitLabel => !string.IsNullOrEmpty(unitChar);
	public string displayUnits { get; set; } = unit_semantic.dimensionless;

	/// <summary>The fonts a plot writes in and how their text measures.</summary>
	internal record plot_font(Font labelFont)
	{
		public font_info info => new font_info(labelFont);
	}

	internal record font_info(Font font)
	{
		public font_estimates estimates => new font_estimates(font);
	}

	/// <summary>Text sizes estimated from the font size (no text engine at hand).</summary>
	internal record font_estimates(Font font)
	{
		/// <summary>The height of a line of dimension text with its spacing.</summary>
		public double dimensionDescriptionHeightIncl => Font.measureStringToSize("M", font).y * 1.25;

		public Vector measureToScreenExtent(string text, double displayScale, double realScaling)
			=> Font.measureStringToSize(text, font) * (displayScale / realScaling);

		/// <summary>The text's left and right on the screen.</summary>
		public Vector measureToScreenBottomLeftTopRight(StructuredText text, double displayScale)
			=> new Vector(0, Font.measureStringToSize(text.text, font).x * displayScale);
	}
}
