namespace ixsavo.view.min.plot;

/// <summary>
/// Data for one plot label: its text, frame, anchor point and line style.
/// </summary>
internal class PlotLabelViewModel
{
	public string Text;
	public jalrofen.drawing.rectangle frame;
	public bool isZero;
	public jalrofen.vectors.Vector screenPoint;
	public beamer.common.render.label_settings labelSettings;
	public bool layoutOnTop;

	/// <summary>Where the label points to, as a fraction of the plot's size (0..1 across, 0..1 down).</summary>
	public jalrofen.vectors.Vector normalized_location;
	/// <summary>The key of the colour of the label's line (Elvazo.ViewResources.Colors.GetColorFromLookup).</summary>
	public string lineColor;
	/// <summary>Whether the line from the label to its point is drawn at the plot's scale (false) or as it is (true).</summary>
	public bool shouldDrawUnscaledLine;
	/// <summary>
	/// Same value as Text.
	/// </summary>
	public string literalText => Text;

	ixtaro.drawing.structuredtext.StructuredText drawable;

	/// <summary>The label's text, made to be drawn; its frame is sized to the text.</summary>
	public void createDrawableStructuredTextBasedOnFontDimensions(PlotSettings.font_estimates estimates)
	{
		// draw does nothing until this has run, because drawable stays null until then.
		drawable = new ixtaro.drawing.structuredtext.StructuredText(Text);
		// The frame keeps its origin and takes the text's measured extent at scale 1.
		frame = new jalrofen.drawing.rectangle(frame.origin, estimates.measureToScreenExtent(Text, 1, 1));
	}

	/// <summary>The text at its frame's bottom left.</summary>
	public void draw(jalrofen.drawing.IGraphics g, jalrofen.drawing.Font font, jalrofen.drawing.SolidBrush brush, PlotSettings.font_estimates estimates)
		=> drawable?.draw(g, font, brush, frame.bottom_left);
}
