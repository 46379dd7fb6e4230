using jalrofen.drawing;
using ixsavo.view.min.plot;

namespace ixtaro.ixsavo.view.min.plot
{
	internal static partial class PlotDrawing
	{
		/// <summary>The colour to write in: the one asked for, made opaque.</summary>
		static color bestTextColour(color preferred) => preferred.withAlpha(1);

		/// <summary>The label's box behind its text, stronger for the highlighted (first) label.</summary>
		static void paintViewModel(Font font, PlotLabelViewModel label, IGraphics g, bool highlighted)
			=> g.fill(label.frame.outset(2), Elvazo.ViewResources.Colors.nearWhite.withAlpha(highlighted ? 0.9 : 0.6));
	}
}
