using ixtaro.drawing.structuredtext;
using jalrofen.vectors;

namespace jalrofen.drawing
{
	/// <summary>The drawing calls the plot renderers make, in terms of IGraphics.</summary>
	internal static class PlotGraphics
	{
		/// <summary>The image at origin, stretched to size where one is given. The stand-in's bitmaps hold no pixels, so nothing shows.</summary>
		public static void DrawImage(this IGraphics g, Bitmap image, point origin, Vector size = default) { }

		/// <summary>The structured text drawn on the line through location, at scale times the default size.</summary>
		public static void attachImageRequest(this IGraphics g, Vector location, Vector bounds, StructuredText text, float scale)
			=> text.draw(g, Font.Default.scale(scale), new SolidBrush(color.black), location);

		public static void renderLine(this IGraphics g, Vector a, Vector b, double width, color c) => g.drawLine(a, b, width, c);

		public static Vector ToSize2D(this Vector v) => v;
	}
}

namespace Elvazo
{
	internal static class PaintFactory
	{
		public static jalrofen.drawing.color CreateFromColor(jalrofen.drawing.color c) => c;
	}
}
