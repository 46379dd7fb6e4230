using System;
using jalrofen.vectors;

namespace jalrofen.drawing {
	/// <summary>Convenience forms over IGraphics.</summary>
	public static class GraphicsExtensions {
		public enum alignment { left, center, right }

		public static void draw(this IGraphics g, shape s) => s.draw(g);
		/// <summary>Draws f with the graphics state saved before and restored after.</summary>
		public static void frame(this IGraphics g, Action<IGraphics> f) { g.save(); f(g); g.restore(); }
		public static void guard(this IGraphics g, Action f) => g.frame(_ => f());
		public static void handOverPenAndBrush(this IGraphics g, Pen pen, SolidBrush brush) { g.handOverPen(pen); g.handOverBrush(brush); }
		public static void fill(this IGraphics g, rectangle r, SolidBrush brush) => g.fill(r, brush.color);
		public static void draw(this IGraphics g, rectangle r, Pen pen) => g.StrokeRectangle(pen, r);
		public static void stroke(this IGraphics g, rectangle r, color c) => g.StrokeRectangle(new Pen(c, 1), r);
		public static void translate(this IGraphics g, Vector d) => g.translate(d.x, d.y);
		/// <summary>Writes the text from the point (its bottom left) in the format and colour.</summary>
		public static void fillText(this IGraphics g, string text, Vector at, text_format format, color c) =>
			g.drawText(text, new Font(Font.Default.name, format.size, format.style == FontStyle.bold ? Font.Weight.Bold : Font.Weight.Regular), new SolidBrush(c), new point(at.x, at.y));
		/// <summary>The theme the graphics draw in: the current one.</summary>
		extension(IGraphics g) { internal jalrofen.core.config.theme theme => jalrofen.core.config.theme.current; }
		/// <summary>Fills (and strokes) a rounded rectangle in the graphics' current fill and stroke.</summary>
		public static void fillRoundRect(this IGraphics g, double x, double y, double width, double height, double rx, double ry) =>
			g.rect_round(new rectangle(x, y, width, height), Math.Min(rx, ry));
		public static void setFontAndSize(this IGraphics g, string name, double size) => g.Font = new Font(name, size);
		/// <summary>Draws the text in the graphics' font so that its anchor (fractions of its size from the top left) falls on the point.</summary>
		public static void drawAnchoredText(this IGraphics g, point at, Vector anchor, string text) {
			var size = g.string__size(text ?? "", g.Font);
			g.drawText(text ?? "", g.Font, new SolidBrush(g.Color), new point(at.x - anchor.x * size.x, at.y + (1 - anchor.y) * size.y));
		}
		/// <summary>Runs impl with the stroke width set to width, handing it the colour to use.</summary>
		public static void with_stroke(this IGraphics g, color c, double width, Action<color> impl) { g.setLineWidth(width); impl(c); }
		/// <summary>Draws f about a frame moved to (dx, dy) and turned by radians; the frame is restored after.</summary>
		public static void translateWith(this IGraphics g, double dx, double dy, double radians, Action f) {
			g.save(); g.translate(dx, dy); g.rotate(radians); f(); g.restore();
		}
		/// <summary>Draws f on the graphics about a frame moved to (dx, dy) and turned clockwise by the degrees.</summary>
		public static void translateWith(this IGraphics g, double dx, double dy, double degrees, Action f, IGraphics graphics) => graphics.translateWith(dx, dy, degrees * Math.PI / 180, f);
		/// <summary>Draws the label's lines down the view from its top left, in the style's font and colour.</summary>
		internal static void display_label(IGraphics g, jalrofen.view.IPortableView view, jalrofen.config.stylesheet style, jalrofen.core.primitives.label l) {
			var font = style.Font ?? l.font;
			var y = 8.0;
			foreach (var line in (l.text ?? "").Split('\n')) {
				y += g.string__size(line, font).y;
				g.drawText(line, font, new SolidBrush(style.ForegroundColor ?? color.black), new point(8, y));
			}
		}
		/// <summary>The box the lines take in the font, one under the other (tight: without their trailing spaces).</summary>
		public static rectangle measureLines(this IGraphics g, string[] lines, Font font, bool tight = false) {
			double width = 0, height = 0;
			foreach (var line in lines) {
				var size = g.string__size(tight ? line.TrimEnd() : line, font);
				width = Math.Max(width, size.x);
				height += size.y;
			}
			return new rectangle(0, 0, width, height);
		}
		/// <summary>The size of the text in the current font.</summary>
		public static Vector measure(this IGraphics g, string text) => g.string__size(text, g.Font);
		/// <summary>Draws the text of the given size with its top-left corner at the point, in the current font and colour.</summary>
		public static void draw_string(this IGraphics g, string text, Vector topLeft, Vector size) =>
			g.drawText(text, g.Font, new SolidBrush(g.Color), new point(topLeft.x, topLeft.y + size.y));
	}
}
