/*
 * Carries the portable IGraphics calls onto one CoreGraphics context. Calls that take a colour,
 * width or pen wrap their work in framed, so whatever they set is undone when they return. These
 * are fill, drawLine, DrawLine, the fill_ and stroke_ shapes, strokePath and the text calls. Bare
 * calls such as strokeLine, rect, fillRect and drawBounds draw with the stroke, fill and width the
 * context already holds. Pos, Push/Pop and clip all change the same transform and state stack.
 */
using System;
using CoreGraphics;
using ixtaro.drawing.structuredtext;
using jalrofen.drawing;
using jalrofen.vectors;

namespace jalrofen.view {
    /// <summary>IGraphics over the CoreGraphics context UIKit hands a view's Draw (points, y growing downwards).
    /// A pen or brush handed over becomes the context's stroke or fill, which line, rect, rect_round and
    /// circle(x, y, r) then draw with. Saves, clips and pushed transforms all go on the context's state stack,
    /// so they unwind to where they started whatever order they are undone in. Text is placed with Font's
    /// own measure.</summary>
    internal class NativeIosGraphics : IGraphics {
        /// <summary>
        /// Every call below draws on this one context or changes its state; nothing is buffered.
        /// </summary>
        public readonly CGContext cgContext;
        /// <summary>
        /// The last value given to Pos, (0, 0) to start. Setting Pos from (0, 0) to (10, 5)
        /// translates by (10, 5); then setting it to (12, 5) translates only by (2, 0).
        /// </summary>
        point pos;

        public NativeIosGraphics(CGContext context) { cgContext = context; }

        static nfloat f(double v) => (nfloat)v;
        /// <summary>
        /// Scales the byte channels to CoreGraphics' 0 to 1 range: (255, 128, 0, 255) becomes (1,
        /// about 0.502, 0, 1).
        /// </summary>
        static CGColor cg(color c) => new CGColor(f(c.r / 255.0), f(c.g / 255.0), f(c.b / 255.0), f(c.a / 255.0));
        static CGRect cg(rectangle r) => new CGRect(r.x, r.y, r.width, r.height);
        /// <summary>
        /// The box around an ellipse from its centre and radii, taken as absolute values. Centre
        /// (10, 10) with rx -3 and ry 2 gives x 7, y 8, width 6, height 4.
        /// </summary>
        static CGRect ellipse(point center, double rx, double ry) => new CGRect(center.x - Math.Abs(rx), center.y - Math.Abs(ry), 2 * Math.Abs(rx), 2 * Math.Abs(ry));

        /// <summary>
        /// Runs its action when disposed, so a using block can undo ClippingRect.
        /// </summary>
        sealed record Undo(Action undo) : IDisposable { public void Dispose() => undo(); }
        /// <summary>
        /// Wraps one drawing in a save and restore, so the colours, width and pen it sets are gone
        /// afterwards.
        /// </summary>
        void framed(Action draw) { save(); draw(); restore(); }
        void fillWith(color c, Action addPath) => framed(() => { setFillColor(c); addPath(); cgContext.FillPath(); });
        /// <summary>
        /// A null width leaves the context's current line width in place; stroke_circle(center,
        /// ...) relies on this.
        /// </summary>
        void strokeWith(color c, double? width, Action addPath) => framed(() => {
            setStrokeColor(c);
            if (width is double w) setLineWidth(w);
            addPath();
            cgContext.StrokePath();
        });
        /// <summary>
        /// Only adds the segment to the path; the caller strokes it.
        /// </summary>
        void addLine(point a, point b) { cgContext.MoveTo(f(a.x), f(a.y)); cgContext.AddLineToPoint(f(b.x), f(b.y)); }
        /// <summary>
        /// Traces the outline clockwise from the top edge, one radius in from the left. Each
        /// AddArcToPoint runs along an edge and rounds the corner it points at with radius k, and
        /// ClosePath ends the last edge.
        /// </summary>
        void addRoundedRect(rectangle r, double radius) {
            var k = f(radius);
            cgContext.MoveTo(f(r.x + radius), f(r.y));
            cgContext.AddArcToPoint(f(r.right), f(r.y), f(r.right), f(r.bottom), k);
            cgContext.AddArcToPoint(f(r.right), f(r.bottom), f(r.x), f(r.bottom), k);
            cgContext.AddArcToPoint(f(r.x), f(r.bottom), f(r.x), f(r.y), k);
            cgContext.AddArcToPoint(f(r.x), f(r.y), f(r.right), f(r.y), k);
            cgContext.ClosePath();
        }
        /// <summary>
        /// The point is where the text's baseline starts, drawn in the given colour, with
        /// SelectFont told to use the MacRoman encoding.
        /// </summary>
        void show(string text, Font font, color c, point bottomLeft) => framed(() => {
            setFillColor(c);
            cgContext.SelectFont(font.name, f(font.size), CGTextEncoding.MacRoman);
            cgContext.TextMatrix = new CGAffineTransform(1, 0, 0, -1, 0, 0); // glyphs upright in UIKit's flipped space
            cgContext.ShowTextAtPoint(f(bottomLeft.x), f(bottomLeft.y), text);
        });
        /// <summary>The longest start of text no wider than width.</summary>
        static string fitting(string text, Font font, double width) {
            // Drops one character at a time from the end, measuring each shorter start, until it
            // fits or nothing is left. With width 30, if "Beam" measures 40 and "Bea" 28, the
            // result is "Bea"; a text that fits is kept whole.
            var n = text.Length;
            while (n > 0 && Font.measureStringToSize(text.Substring(0, n), font).x > width) n--;
            return text.Substring(0, n);
        }

        /// <summary>The size of the area drawn on: the clip's bounding box in the current frame.</summary>
        public Vector size { get { var b = cgContext.GetClipBoundingBox(); return new Vector(b.Width, b.Height); } }
        public double height => size.y;

        public void save() => cgContext.SaveState();
        public void restore() => cgContext.RestoreState();
        public void translate(double dx, double dy) => cgContext.TranslateCTM(f(dx), f(dy));
        public void rotate(double radians) => cgContext.RotateCTM(f(radians));
        /// <summary>Clips within a saved state; unclip restores it.</summary>
        public rectangle clip { set { save(); cgContext.ClipToRect(cg(value)); } }
        /// <summary>
        /// Pops whatever state was saved last, so it undoes the latest clip only when no save or
        /// push has followed it.
        /// </summary>
        public void unclip() => restore();
        /// <summary>
        /// Scales the alpha of all later drawing until a restore pops the state it was set in.
        /// </summary>
        public void setColorOpacityMultiplier(double k) => cgContext.SetAlpha(f(k));
        public void enableHighQualityAntialiasing() => cgContext.SetShouldAntialias(true);

        public void setStrokeColor(color c) => cgContext.SetStrokeColor(cg(c));
        public void setFillColor(color c) => cgContext.SetFillColor(cg(c));
        public color fillColor { set => setFillColor(value); }
        public void setLineWidth(double w) => cgContext.SetLineWidth(f(w));

        public void drawLine(point a, point b, double width, color c) => strokeWith(c, width, () => addLine(a, b));
        /// <summary>
        /// Uses the stroke colour and width already set; DrawLine frames it with a pen, drawLine
        /// with a colour and width.
        /// </summary>
        public void strokeLine(point a, point b) { addLine(a, b); cgContext.StrokePath(); }
        public void line(double x1, double y1, double x2, double y2) => strokeLine(new point(x1, y1), new point(x2, y2));
        /// <summary>
        /// Fills with the current fill colour and outlines with the current stroke, in one pass.
        /// </summary>
        public void rect(double x, double y, double width, double height) {
            cgContext.AddRect(new CGRect(x, y, width, height));
            cgContext.DrawPath(CGPathDrawingMode.FillStroke);
        }
        /// <summary>
        /// Nothing is saved here: the current fill colour is used as it is.
        /// </summary>
        public void fillRect(rectangle r) => cgContext.FillRect(cg(r));
        public void fill(rectangle r, color c) => framed(() => { setFillColor(c); fillRect(r); });
        public void fillRectangle(rectangle r, color c) => fill(r, c);
        /// <summary>
        /// Fills and draws no outline, like fill and fillRectangle; the colour comes first here.
        /// </summary>
        public void drawRectangle(color c, rectangle r) => fill(r, c);
        public void clearRect(rectangle r) => cgContext.ClearRect(cg(r));
        /// <summary>Without a radius the ends are fully round.</summary>
        public void drawRoundedRectangle(color fill, color border, rectangle r, double? radius = null) => framed(() => {
            setFillColor(fill);
            setStrokeColor(border);
            // With no radius, a 40 by 16 box gets a radius of 8, so its short ends are
            // semicircles.
            addRoundedRect(r, radius ?? Math.Min(r.width, r.height) / 2);
            cgContext.DrawPath(CGPathDrawingMode.FillStroke);
        });
        public void fill_round_rectangle(rectangle r, double radius, color c) => fillWith(c, () => addRoundedRect(r, radius));
        public void stroke_round_rectangle(rectangle r, double radius, color c, double width) => strokeWith(c, width, () => addRoundedRect(r, radius));
        public void fill_circle(point center, double radius, color c) => fillWith(c, () => cgContext.AddEllipseInRect(ellipse(center, radius, radius)));
        /// <summary>
        /// No width is passed, so the ring is stroked at the current line width.
        /// </summary>
        public void stroke_circle(point center, double radius, color c) => strokeWith(c, null, () => cgContext.AddEllipseInRect(ellipse(center, radius, radius)));
        public void fill_circle(rectangle bounds, color c) => fillWith(c, () => cgContext.AddEllipseInRect(cg(bounds)));
        public void stroke_circle(rectangle bounds, color c, double width) => strokeWith(c, width, () => cgContext.AddEllipseInRect(cg(bounds)));
        public void strokePath(Pen pen, path path) => framed(() => {
            handOverPen(pen);
            foreach (var p in path.points) {
                // A Move point starts a new subpath; any other point draws a straight line to it.
                if (p.cmd == segment.Move) cgContext.MoveTo(f(p.p.x), f(p.p.y));
                else cgContext.AddLineToPoint(f(p.p.x), f(p.p.y));
            }
            // A fully transparent fill colour means stroke only; any other alpha fills the path
            // and then strokes it.
            if (pen.fill_color.a == 0) { cgContext.StrokePath(); return; }
            setFillColor(pen.fill_color);
            cgContext.DrawPath(CGPathDrawingMode.FillStroke);
        });
        public void draw_vertical_line(double x, double y1, double y2, color c, double width) => drawLine(new point(x, y1), new point(x, y2), width, c);
        /// <summary>
        /// rx and ry may differ, so this strokes an ellipse with the pen.
        /// </summary>
        public void circle(point center, double rx, double ry, Pen pen) => framed(() => {
            handOverPen(pen);
            cgContext.AddEllipseInRect(ellipse(center, rx, ry));
            cgContext.StrokePath();
        });
        /// <summary>
        /// Fills and strokes with the context's current colours and width, unlike the framed circle
        /// overloads.
        /// </summary>
        public void circle(double x, double y, double radius) {
            cgContext.AddEllipseInRect(ellipse(new point(x, y), radius, radius));
            cgContext.DrawPath(CGPathDrawingMode.FillStroke);
        }
        public void rect_round(rectangle r, double corner) { addRoundedRect(r, corner); cgContext.DrawPath(CGPathDrawingMode.FillStroke); }
        /// <summary>What is drawn next casts a shadow outset points below it.</summary>
        public void shadow(double blurRadius, double outset, color color) => cgContext.SetShadow(new CGSize(0, outset), f(blurRadius), cg(color));
        /// <summary>
        /// The returned object unclips on Dispose, so using (g.ClippingRect(r)) { ... } limits the
        /// clip to the block.
        /// </summary>
        public IDisposable ClippingRect(rectangle r) { clip = r; return new Undo(unclip); }
        /// <summary>
        /// Outlines in the current stroke colour and width.
        /// </summary>
        public void drawBounds(rectangle r) => cgContext.StrokeRect(cg(r));
        public Pen handOverPen(Pen pen) {
            pen.Begin(this);
            // Only lc_round becomes a round cap; every other cap becomes a butt cap.
            cgContext.SetLineCap(pen.cap == line_caps.lc_round ? CGLineCap.Round : CGLineCap.Butt);
            // A null dash gives a solid line; otherwise the dash lengths start at phase 0.
            cgContext.SetLineDash(0, pen.dash == null ? null : Array.ConvertAll(pen.dash, f));
            return pen;
        }
        /// <summary>
        /// Only sets the fill colour; the stroke and width stay as they were.
        /// </summary>
        public SolidBrush handOverBrush(SolidBrush brush) { setFillColor(brush.color); return brush; }

        public void drawText(string text, Font font, SolidBrush brush, point bottomLeft) => show(text, font, brush.color, bottomLeft);
        /// <summary>
        /// Keeps the current Font's name and changes only its size.
        /// </summary>
        public void drawString(string text, double size, point p, color c) => show(text, new Font(Font.name, size), c, p);
        public rectangle measureText(string text, Font font) => text.measureString(font);
        /// <summary>Draws text with its box's anchor point (fractions of its size; (0, 0): top left) at (x, y).</summary>
        public void stext(StructuredText text, double x, double y, (double x, double y) anchor = default) {
            var s = text.size;
            text.draw(this, Font, new SolidBrush(Color), new point(x - anchor.x * s.x, y + (1 - anchor.y) * s.y));
        }
        /// <summary>
        /// The box sits at the origin; only its size is measured.
        /// </summary>
        public rectangle stext__bounds(StructuredText text) => new rectangle(text.size);
        public Vector string__size(string text, Font font) => Font.measureStringToSize(text, font);

        public color Color { get; set; } = color.black;
        public Font Font { get; set; } = Font.Default;
        /// <summary>Moving it moves the origin of what is drawn after.</summary>
        public point Pos { get => pos; set { translate(value.x - pos.x, value.y - pos.y); pos = value; } }
        public bool AutoScale { get; set; }
        public void DrawLine(Pen pen, point a, point b) => framed(() => { handOverPen(pen); strokeLine(a, b); });
        public void DrawText(string text, Font font, SolidBrush brush, point bottomLeft) => drawText(text, font, brush, bottomLeft);
        /// <summary>Centered: the word's middle at the point; Trim: the word starts there and is cut at the clip's right edge.</summary>
        public void DrawWord(string text, Vector at, Word placement, Font font, SolidBrush brush) {
            // Trim's room runs from at.x to the right edge of the clip's bounding box.
            if (placement == Word.Trim) text = fitting(text, font, cgContext.GetClipBoundingBox().Right - at.x);
            var s = Font.measureStringToSize(text, font);
            // Centered puts the baseline start at (at.x - w/2, at.y + h/2): a word 20 by 8 centred
            // at (50, 40) starts at (40, 44).
            drawText(text, font, brush, placement == Word.Centered ? new point(at.x - s.x / 2, at.y + s.y / 2) : at);
        }
        /// <summary>In the current Font and Color, the top left at (x, y), cut to width when given.</summary>
        public void DrawString(string text, double x, double y, double? width = null) {
            if (width is double w) text = fitting(text, Font, w);
            // Moves y down by the text's measured height, so the text's top lands at (x, y) rather
            // than its baseline.
            show(text, Font, Color, new point(x, y + Font.measureStringToSize(text, Font).y));
        }
        public void FillRectangle(SolidBrush brush, rectangle r) => fill(r, brush.color);
        public void StrokeRectangle(Pen pen, rectangle r) => framed(() => { handOverPen(pen); cgContext.StrokeRect(cg(r)); });
        public void FillBox(SolidBrush brush, rectangle r) => FillRectangle(brush, r);
        /// <summary>
        /// Each Push saves the state first, so its Pop also undoes any colour, clip or shadow set
        /// since.
        /// </summary>
        public void PushTransform(point offset) { save(); translate(offset.x, offset.y); }
        public void PopTransform() => restore();
        public void PushScaling(point scale) { save(); cgContext.ScaleCTM(f(scale.x), f(scale.y)); }
        public void PopScaling() => restore();
        /// <summary>
        /// Goes through the clip setter, so it saves a state that unclip must pop.
        /// </summary>
        public void Clip(point origin, Vector size) => clip = new rectangle(origin, size);
    }
}
