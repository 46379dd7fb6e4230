namespace beamer.common.render
{
    struct label_render_info
    {
        public ixtaro.drawing.structuredtext.StructuredText text { get; set; }
        public jalrofen.vectors.Vector location { get; set; }
        public label_settings labelSettings { get; set; }
        public jalrofen.vectors.Vector totalSize { get; set; }
    }
}
