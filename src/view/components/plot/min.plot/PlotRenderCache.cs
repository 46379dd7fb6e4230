using System.Runtime.CompilerServices;

using jalrofen.vectors;
using jalrofen.vectors.interpolation;
using jalrofen.drawing;
using beamer.common.render;
using beamer.view.render.executor;
using ixtaro.numerics;

namespace ixsavo.view.min.plot
{
	public struct layout_options
	{
		public double Left, Top, Width, DiagramHeight, TopDiagramSpacing, DiagramSpacing, rulerPaddingTop;
	}

	struct render_state
	{
		public double viewXScale, viewYScale; // px per meter
		public Vector
			vpathX, vpathY,
			arrowGridX, arrowGridY;
		public Bector arrowGridSign; // whether left or right is the larger magnitude
		public Vector
			xaxisPointsX, xaxisPointsY;
	}
}
