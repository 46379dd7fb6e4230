namespace ixsavo.view.min.plot;

internal class PlotLabelViewModel
{
	public string Text;
	public jalrofen.drawing.rectangle frame;
	public bool isZero;
	public jalrofen.vectors.Vector screenPoint;
	public beamer.common.render.label_settings labelSettings;
	public bool layoutOnTop;
}
