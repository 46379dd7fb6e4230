// Part of the iOS stand-in (stubs/iOS): a drawing context that keeps the graphics state the app sets and draws nothing.
using System;
using System.Collections.Generic;
using System.Linq;

namespace CoreGraphics
{
    public class CGContext
    {
        /// The state SaveState/RestoreState keep. The clip is the device-space box of what was clipped to; null: unclipped.
        class GState
        {
            public CGAffineTransform ctm = CGAffineTransform.MakeIdentity();
            public CGRect? clip;
            public CGColor fill, stroke, shadowColor;
            public nfloat lineWidth = 1, alpha = 1, dashPhase, shadowBlur, fontSize;
            public nfloat[] dash;
            public CGLineCap lineCap;
            public CGSize shadowOffset;
            public bool shouldAntialias = true;
            public string fontName;
            public GState copy() => (GState)MemberwiseClone();
        }

        GState state = new GState();
        readonly Stack<GState> saved = new Stack<GState>();
        /// The current path's points, in device space.
        readonly List<CGPoint> path = new List<CGPoint>();

        public CGAffineTransform TextMatrix { get; set; } = CGAffineTransform.MakeIdentity();

        public void SaveState() { saved.Push(state); state = state.copy(); }
        public void RestoreState() { if (saved.TryPop(out var s)) state = s; }

        public CGAffineTransform GetCTM() => state.ctm;
        /// Prepends m to the CTM, as CGContextConcatCTM does.
        void concat(CGAffineTransform m)
        {
            var t = state.ctm;
            state.ctm = new CGAffineTransform(m.xx * t.xx + m.yx * t.xy, m.xx * t.yx + m.yx * t.yy, m.xy * t.xx + m.yy * t.xy, m.xy * t.yx + m.yy * t.yy,
                m.x0 * t.xx + m.y0 * t.xy + t.x0, m.x0 * t.yx + m.y0 * t.yy + t.y0);
        }
        public void TranslateCTM(nfloat tx, nfloat ty) => concat(new CGAffineTransform(1, 0, 0, 1, tx, ty));
        public void ScaleCTM(nfloat sx, nfloat sy) => concat(new CGAffineTransform(sx, 0, 0, sy, 0, 0));
        public void RotateCTM(nfloat angle)
        {
            nfloat c = (nfloat)Math.Cos(angle), s = (nfloat)Math.Sin(angle);
            concat(new CGAffineTransform(c, s, -s, c, 0, 0));
        }

        static CGPoint apply(CGAffineTransform t, nfloat x, nfloat y) => new CGPoint(t.xx * x + t.xy * y + t.x0, t.yx * x + t.yy * y + t.y0);
        static CGPoint[] corners(CGAffineTransform t, CGRect r) =>
            new[] { apply(t, r.Left, r.Top), apply(t, r.Right, r.Top), apply(t, r.Right, r.Bottom), apply(t, r.Left, r.Bottom) };
        static CGRect box(CGAffineTransform t, CGRect r)
        {
            var p = corners(t, r);
            nfloat x = p.Min(q => q.X), y = p.Min(q => q.Y);
            return new CGRect(x, y, p.Max(q => q.X) - x, p.Max(q => q.Y) - y);
        }
        static CGAffineTransform invert(CGAffineTransform t)
        {
            var d = t.xx * t.yy - t.yx * t.xy;
            return new CGAffineTransform(t.yy / d, -t.yx / d, -t.xy / d, t.xx / d, (t.xy * t.y0 - t.yy * t.x0) / d, (t.yx * t.x0 - t.xx * t.y0) / d);
        }

        public void ClipToRect(CGRect rect)
        {
            var r = box(state.ctm, rect);
            if (state.clip is CGRect c)
            {
                nfloat x = nfloat.Max(r.X, c.X), y = nfloat.Max(r.Y, c.Y);
                r = new CGRect(x, y, nfloat.Max(0, nfloat.Min(r.Right, c.Right) - x), nfloat.Max(0, nfloat.Min(r.Bottom, c.Bottom) - y));
            }
            state.clip = r;
        }
        /// In user space; an unclipped context gives CGRectInfinite.
        public CGRect GetClipBoundingBox() => state.clip is CGRect c
            ? box(invert(state.ctm), c)
            : new CGRect(-double.MaxValue / 2, -double.MaxValue / 2, double.MaxValue, double.MaxValue);

        public void SetFillColor(CGColor color) => state.fill = color;
        public void SetStrokeColor(CGColor color) => state.stroke = color;
        public void SetLineWidth(nfloat w) => state.lineWidth = w;
        public void SetLineCap(CGLineCap cap) => state.lineCap = cap;
        public void SetLineDash(nfloat phase, nfloat[] lengths) { state.dashPhase = phase; state.dash = lengths; }
        public void SetAlpha(nfloat alpha) => state.alpha = alpha;
        public void SetShouldAntialias(bool shouldAntialias) => state.shouldAntialias = shouldAntialias;
        public void SetShadow(CGSize offset, nfloat blur, CGColor color) { state.shadowOffset = offset; state.shadowBlur = blur; state.shadowColor = color; }
        /// <summary>
        /// The text encoding is ignored here, while CoreGraphics uses it to map the characters
        /// passed to ShowTextAtPoint.
        /// </summary>
        public void SelectFont(string name, nfloat size, CGTextEncoding textEncoding) { state.fontName = name; state.fontSize = size; }

        public void MoveTo(nfloat x, nfloat y) => path.Add(apply(state.ctm, x, y));
        public void AddLineToPoint(nfloat x, nfloat y) => path.Add(apply(state.ctm, x, y));
        /// Keeps the corner the arc turns by, which bounds it with the points around it.
        public void AddArcToPoint(nfloat x1, nfloat y1, nfloat x2, nfloat y2, nfloat radius) => path.Add(apply(state.ctm, x1, y1));
        public void AddRect(CGRect rect) => path.AddRange(corners(state.ctm, rect));
        /// <summary>
        /// Adds the rectangle's four corners rather than an ellipse; CoreGraphics adds an
        /// elliptical curve inscribed in the rectangle.
        /// </summary>
        public void AddEllipseInRect(CGRect rect) => path.AddRange(corners(state.ctm, rect));
        /// <summary>
        /// Does nothing in this stub, while CoreGraphics closes the current subpath with a line
        /// back to its starting point.
        /// </summary>
        public void ClosePath() { }

        public void FillPath() => path.Clear();
        public void StrokePath() => path.Clear();
        public void DrawPath(CGPathDrawingMode mode) => path.Clear();
        public void FillRect(CGRect rect) { }
        public void StrokeRect(CGRect rect) { }
        public void ClearRect(CGRect rect) { }
        public void ShowTextAtPoint(nfloat x, nfloat y, string str) { }
    }
}
