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
            p.Width = DrawingConstants.LINE_WIDTH_SCALING_IN_DEFAULT_SCALE * scale;
        }
    }
}
