using jalrofen.drawing;

namespace ixsavo.view.min.plot;

/// <summary>
/// The colours a diagram is drawn in: its primary colour (the line), the opacities of the fill, the
/// limits and the excess areas drawn in it, and the colour drawn over the primary one.
/// </summary>
internal class GraphColors
{
	public readonly color primary;
	public readonly double r, g, b;
	public readonly color invPrimary;

	public GraphColors(color primary, double r = 1, double g = 1, double b = 1, color? invPrimary = null)
	{
		this.primary = primary;
		this.r = r;
		this.g = g;
		this.b = b;
		this.invPrimary = invPrimary ?? color.white;
	}

	/// <summary>The colour of the check mark shown when the diagram reaches its limit.</summary>
	public color? checkIconColor => primary;
}
