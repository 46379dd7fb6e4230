/*
 * Holds a shared bar width of 20 and a static entry point that takes a graphics target, a frame
 * and optional check percentages.
 */
using System.Runtime.CompilerServices;
using jalrofen.drawing;
using ixsavo.model.crosssections;
using ixsavo.model.limitchecks;

namespace ixsavo.view.crosssections.library
{
    class ScoreIndicatorRender
    {
        public static double barWidth = 20;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void renderHeatMap(IGraphics g, rectangle _frame, check_percentages? scores)
        {
        }
    }
}
