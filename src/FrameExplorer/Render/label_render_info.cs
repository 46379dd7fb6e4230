namespace beamer.common.render
{
    struct label_render_info
    {
        public ixtaro.drawing.structuredtext.StructuredText text { get; set; }
        public jalrofen.vectors.Vector location { get; set; }
        public label_settings labelSettings { get; set; }
        public jalrofen.vectors.Vector totalSize { get; set; }

        /// <summary>The beam labels' form: their style and settings, the point they hang from and how they align to it (fractions of their size), whether they were hit and show all digits.</summary>
        public jalrofen.config.stylesheet stylesheet;
        public label_settings settings;
        public jalrofen.vectors.Vector anchor;
        public (double x, double y) alignment;
        public bool hitOutput, maximizePrecision;
        /// <summary>
        /// `: this()` first sets every field to its default, so stylesheet, location and the flags
        /// start empty.
        /// </summary>
        public label_render_info(label_settings settings, ixtaro.drawing.structuredtext.StructuredText text, jalrofen.vectors.Vector anchor, (double x, double y) alignment) : this() { this.settings = settings; this.text = text; this.anchor = anchor; this.alignment = alignment; }
        /// <summary>
        /// The font falls back from settings to stylesheet, then to Font.Default.
        /// </summary>
        jalrofen.drawing.Font font => settings.Font ?? stylesheet.Font ?? jalrofen.drawing.Font.Default;
        public double measureWidth(jalrofen.drawing.IGraphics g) => jalrofen.drawing.Font.measureStringToSize(text?.text, font).x;
        /// <summary>
        /// The text is shifted left by alignment.x times its width and down by (1 - alignment.y)
        /// times its height. For example, anchor (100, 50), alignment (0.5, 0.5) and size 40×10
        /// draw at (80, 55).
        /// </summary>
        public void render(jalrofen.drawing.IGraphics g) { var size = jalrofen.drawing.Font.measureStringToSize(text?.text, font); g.drawString(text?.text ?? "", font.size, new jalrofen.drawing.point(anchor.x - alignment.x * size.x, anchor.y + (1 - alignment.y) * size.y), stylesheet.ForegroundColor ?? settings.Foreground); }
    }
}
