namespace jalrofen.view
{
    /// <summary>A point in a portable view, in points from its top left corner.</summary>
    struct PPoint
    {
        public double x, y;

        public PPoint(double x, double y) { this.x = x; this.y = y; }
    }
}
