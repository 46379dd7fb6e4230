using jalrofen.drawing;

namespace ixsavo.view.geometry
{
    /// <summary>Graphics with the scale a section is drawn at on them (points per m).</summary>
    class GraphicsTransform
    {
        public readonly IGraphics g;
        public readonly double scale;
        public GraphicsTransform(IGraphics g, double scale) { this.g = g; this.scale = scale; }
    }
}
