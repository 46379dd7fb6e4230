using jalrofen.drawing;

namespace ixsavo.view.beam {
    /// <summary>The graphics a paint pass draws on, handed to the label layouts to measure text with.</summary>
    internal class canvas_graphics : IG {
        readonly IGraphics g;
        public canvas_graphics(IGraphics g, double maxX) { this.g = g; this.maxX = maxX; }
        public IGraphics bitmap() => g;
        public double maxX { get; }
    }
}
