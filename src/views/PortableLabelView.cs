using System.Collections.Generic;
using jalrofen.drawing;

namespace jalrofen.view
{
    /// <summary>A line or a few lines of text, painted in the view's font and foreground colour.</summary>
    class PortableLabelView : APortableView
    {
        string _text;
        Font _font = Font.Default;
        color? _foreground;
        bool _isBold;
        int _lines = 1;
        bool _wordwrap;

        public PortableLabelView() { }
        public PortableLabelView(string text) { _text = text; }

        public string text { get => _text; set { _text = value; invalidate(); } }
        public string Text { get => text; set => text = value; }
        public void setContent(string text) => this.text = text;

        public Font font { get => _font; set { _font = value; invalidate(); } }
        public color foreground { get => _foreground ?? theme.foreground; set { _foreground = value; invalidate(); } }
        public color color { get => foreground; set => foreground = value; }
        public color textColor { get => foreground; set => foreground = value; }
        public bool isBold { get => _isBold; set { _isBold = value; invalidate(); } }
        /// <summary>How many lines the text may take; 0: as many as it needs.</summary>
        public int lines { get => _lines; set { _lines = value; invalidate(); } }
        public bool wordwrap { get => _wordwrap; set { _wordwrap = value; invalidate(); } }
        public TextRenderingMode textRenderingMode { get; set; }

        /// <summary>The anchor at a text's centre (fractions of its size from its top left).</summary>
        public static readonly jalrofen.vectors.Vector center = new jalrofen.vectors.Vector(0.5, 0.5);

        Font paintFont => _isBold ? new Font(_font.name, _font.size, Font.Weight.Bold) { italic = _font.italic } : _font;

        /// <summary>The text broken at spaces into lines no wider than the view, when it wraps.</summary>
        List<string> textLines(IGraphics g, Font f)
        {
            var result = new List<string>();
            if (string.IsNullOrEmpty(_text)) return result;
            if (!_wordwrap && _lines == 1) { result.Add(_text); return result; }
            var line = "";
            foreach (var word in _text.Split(' ')) {
                var next = line.Length == 0 ? word : line + " " + word;
                if (line.Length > 0 && g.string__size(next, f).x > width) {
                    result.Add(line);
                    line = word;
                } else {
                    line = next;
                }
            }
            result.Add(line);
            if (_lines > 0 && result.Count > _lines) result.RemoveRange(_lines, result.Count - _lines);
            return result;
        }

        /// <summary>Sizes the view to its text on one line, or as wide as it is when the text wraps.</summary>
        public void sizeToFit()
        {
            var size = Font.measureStringToSize(_text, paintFont);
            if (_wordwrap && width > 0 && size.x > width) {
                var count = System.Math.Ceiling(size.x / width);
                if (_lines > 0) count = System.Math.Min(count, _lines);
                frame = frame.withHeight(size.y * count);
            } else {
                frame = frame.withSize(size.x, size.y);
            }
        }

        public override void paint(IGraphics g)
        {
            var f = paintFont;
            var brush = new SolidBrush(foreground);
            var lineHeight = g.string__size("M", f).y;
            var y = 0.0;
            foreach (var line in textLines(g, f)) {
                y += lineHeight;
                g.drawText(line, f, brush, new point(0, y));
            }
        }
    }
}
