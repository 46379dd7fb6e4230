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

	/// <summary>
	/// Values worked out for drawing one plot. The scales are px per meter, so a 5 m beam at 60
	/// px/m spans 300 px.
	/// </summary>
	struct render_state
	{
		public double viewXScale, viewYScale; // px per meter
		public Vector
			vpathX, vpathY,
			arrowGridX, arrowGridY;
		public Bector arrowGridSign; // whether left or right is the larger magnitude
		public Vector
			xaxisPointsX, xaxisPointsY;
		public double plot_width, plot_padding_left, plot_padding_right; // px
		public double plot_baseline; // y of the axis, px
		public point anim_clip_rect_bottom_left, anim_clip_rect_top_right; // the part of the plot shown (it grows as it animates in)
		public point dimensionless_ruler_bottom_left, inch_scale_top_left; // the rulers under the plot
		public Bitmap fillBitmap, beamBitmap, shadowBitmap;
		public double shadow_x, shadow_y;
	}
}
