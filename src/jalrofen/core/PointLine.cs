using System;
using jalrofen.vectors;

namespace jalrofen.core
{
    /// <summary>Distances between points and lines.</summary>
    static class PointLine
    {
        /// <summary>The distance from p to the nearest point of the segment a-b.</summary>
        public static double distanceToSegment(Vector p, Vector a, Vector b)
        {
            var ab = b - a;
            var t = ab.isZero ? 0 : Math.Clamp(((p.x - a.x) * ab.x + (p.y - a.y) * ab.y) / ab.extent2, 0, 1);
            return (p - a.lerp(b, t)).length;
        }
    }
}
