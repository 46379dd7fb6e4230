/*
 * Gives two drawing helpers: pen width scaled from a default line width, and projection of a point
 * onto a line.
 */
using System.Runtime.CompilerServices;
using jalrofen.drawing;

namespace beamer.view.render
{
    static class DrawingUtils
    {
        const double SHARP_ANGLE_THRESHOLD = 3 * System.Math.PI / 4;
        const int SHARP_ANGLE_SEARCH_MAX_POINTS = 10;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void modulatePen(Pen p, double scale)
        {
            // Overwrites any earlier width. A scale of 2 gives twice the default line width.
            p.Width = DrawingConstants.LINE_WIDTH_SCALING_IN_DEFAULT_SCALE * scale;
        }

        /// <summary>The point on the line through <paramref name="origin"/> along <paramref name="axis"/> nearest <paramref name="to"/>.</summary>
        public static jalrofen.vectors.Vector fromTo(this jalrofen.vectors.Vector origin, jalrofen.vectors.Vector axis, jalrofen.vectors.Vector to)
        {
            var u = axis.unit;
            var d = to - origin;
            // Projects to onto the line through origin. With origin (0,0), axis (2,0) and to
            // (3,4), u is (1,0), the dot product is 3, and the result is (3,0).
            return origin + u * (d.x * u.x + d.y * u.y);
        }
    }
}
