/*
 * Declares the drawing surface that the GraphicsExtensions helpers and Pen.Begin call into; it
 * holds only member signatures. In the shown helpers, frame and translateWith wrap their drawing
 * in save and then restore. Text is placed by its bottom-left point: draw_string and
 * drawAnchoredText add the height that string__size measures to a top y before calling drawText.
 */
using System;
using ixtaro.drawing.structuredtext;
using jalrofen.vectors;

namespace jalrofen.drawing {
	/// <summary>A surface to draw on (the platform implements it). Callers use two dialects: the
	/// lower-case one and the PascalCase one; both are declared.</summary>
	public interface IGraphics {
		Vector size { get; }
		double height { get; }

		void save();
		void restore();
		void translate(double dx, double dy);
		/// <summary>
		/// Takes radians; the degrees form of translateWith converts first, so 90 degrees arrives
		/// here as about 1.5708.
		/// </summary>
		void rotate(double radians);
		rectangle clip { set; }
		void unclip();
		void setColorOpacityMultiplier(double k);
		void enableHighQualityAntialiasing();

		/// <summary>
		/// Pen.Begin scales the colour's alpha by the pen's alpha, so an opaque colour with pen
		/// alpha 0.5 arrives here with alpha 128.
		/// </summary>
		void setStrokeColor(color c);
		void setFillColor(color c);
		color fillColor { set; }
		void setLineWidth(double w);

		void drawLine(point a, point b, double width, color c);
		void strokeLine(point a, point b);
		void line(double x1, double y1, double x2, double y2);
		void rect(double x, double y, double width, double height);
		void fillRect(rectangle r);
		void fill(rectangle r, color c);
		void fillRectangle(rectangle r, color c);
		void drawRectangle(color c, rectangle r);
		void clearRect(rectangle r);
		void drawRoundedRectangle(color fill, color border, rectangle r, double? radius = null);
		void fill_round_rectangle(rectangle r, double radius, color c);
		void stroke_round_rectangle(rectangle r, double radius, color c, double width);
		void fill_circle(point center, double radius, color c);
		void stroke_circle(point center, double radius, color c);
		void fill_circle(rectangle bounds, color c);
		void stroke_circle(rectangle bounds, color c, double width);
		void strokePath(Pen pen, path path);
		void draw_vertical_line(double x, double y1, double y2, color c, double width);
		void circle(point center, double rx, double ry, Pen pen);
		void circle(double x, double y, double radius);
		/// <summary>
		/// fillRoundRect passes the smaller of its two radii as corner, so rx 6 and ry 4 give 4.
		/// </summary>
		void rect_round(rectangle r, double corner);
		void shadow(double blurRadius, double outset, color color);
		IDisposable ClippingRect(rectangle r);
		void drawBounds(rectangle r);
		Pen handOverPen(Pen pen);
		SolidBrush handOverBrush(SolidBrush brush);

		/// <summary>
		/// draw_string passes topLeft.y plus the text height, so text 14 high with its top at 10 is
		/// drawn from y 24.
		/// </summary>
		void drawText(string text, Font font, SolidBrush brush, point bottomLeft);
		void drawString(string text, double size, point p, color c);
		rectangle measureText(string text, Font font);
		void stext(StructuredText text, double x, double y, (double x, double y) anchor = default);
		rectangle stext__bounds(StructuredText text);
		/// <summary>
		/// measureLines keeps the largest x of its lines and adds up their y values.
		/// </summary>
		Vector string__size(string text, Font font);

		color Color { get; set; }
		Font Font { get; set; }
		point Pos { get; set; }
		bool AutoScale { get; set; }
		void DrawLine(Pen pen, point a, point b);
		void DrawText(string text, Font font, SolidBrush brush, point bottomLeft);
		void DrawWord(string text, Vector at, Word placement, Font font, SolidBrush brush);
		void DrawString(string text, double x, double y, double? width = null);
		void FillRectangle(SolidBrush brush, rectangle r);
		void StrokeRectangle(Pen pen, rectangle r);
		void FillBox(SolidBrush brush, rectangle r);
		void PushTransform(point offset);
		void PopTransform();
		void PushScaling(point scale);
		void PopScaling();
		void Clip(point origin, Vector size);
	}
}
