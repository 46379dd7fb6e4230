using jalrofen.vectors;

namespace jalrofen.drawing
{
    /// <summary>A point given by its two coordinates (the views' layouts write it with a capital).</summary>
    public readonly struct Point
    {
        public readonly double x, y;
        public Point(double x, double y) { this.x = x; this.y = y; }
        public static implicit operator Vector(Point p) => new Vector(p.x, p.y);
    }
}
