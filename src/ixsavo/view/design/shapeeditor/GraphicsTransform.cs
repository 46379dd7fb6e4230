using jalrofen.drawing;

namespace ixsavo.view.geometry
{
    /// <summary>Graphics moved and turned to a section's centre, and the scale the section is drawn at there (points a metre).</summary>
    class GraphicsTransform
    {
        public readonly IGraphics g;
        public double scale { get; set; } = 1;
        public GraphicsTransform(IGraphics g) { this.g = g; }
    }
}
