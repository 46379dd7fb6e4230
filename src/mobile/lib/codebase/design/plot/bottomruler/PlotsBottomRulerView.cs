/*
 * Draws three sets of vertical tick marks along a horizontal bar near the top of the frame, all
 * ending on one baseline. The tens set gets the tallest and thickest lines, the ones set shorter
 * lines, and the minor set lines of RulerStyles.TickHeight. The local drawOnBothSides decides
 * which offsets are drawn, and each offset is added to frame.x to get the line's x.
 */
using System;
using System.Linq;
using jalrofen.drawing;
using ixtaro.numerics;
using ixtaro.utility;
using ixsavo.model.design;
using ixsavo.view.beam;
using ixsavo.view.design.plot.ruler;
using Label = ixsavo.view.beam.Label;

namespace ixsavo.view.design.plot.bottomruler
{
    /// <summary>
    /// Draws the ruler at the bottom of the plot view.
    /// </summary>
	internal class PlotsBottomRulerView
	{
        #region fields

        /// <summary>
        /// Its x is where offset zero sits, and its y is the reference for the bar's top.
        /// </summary>
        public rectangle frame;
        bool _enabled;
        public PlotsBottomRulerViewModel model;
        
        #endregion

        #region setters

        /// <summary>
        /// Write-only; the value is only kept in _enabled.
        /// </summary>
        public bool enabled
        {
            set
            {
                _enabled = value;
            }
        }

        #endregion

        #region methods
        
        public void draw(IGraphics g, DiagramsView view)
	    {
	        // barYBottom is the shared baseline: every tick runs upward from it, and the bar
	        // begins 4 units below the frame's top.
	        double
		        barYTop = this.frame.y + 4.0, barYBottom = barYTop + RulerStyles.RulerTickHeight;

	        // Extra height for the tens ticks, so they reach 3 + 8 = 11 units above the baseline.
	        int tickOffsetForLargerTicks = 8;

            {
                float[]
                    minorMostImportantTicks = (from d in (from d in new afloat(new float[] { 1.0f, -1.0f, 2.0f, -2.0f, 3.0f, -3.0f, 4.0f, -4.0f, 5.0f, -5.0f, 6.0f, -6.0f, 7.0f, -7.0f, 9.0f, 8.0f, -8.0f, 9.0f, -9.0f }).linspace(-10.0, 10.0, 0.5) from value in d.Value where value % 1.0 == 0.0 select (float)value).distinct() orderby d select d).ToArray(),
                    majorTicks = (from d in new afloat(new float[] { 1.0f, 2.0f, 3.0f, 4.0f, 5.0f, 6.0f, 7.0f, 8.0f, 9.0f, 0.0f, -1.0f, -2.0f, -3.0f, -4.0f, -5.0f, -6.0f, -7.0f, -8.0f, -9.0f }).linspace(-9.0, 9.0, 1.0) select (float)d.Value).distinct().ToArray(),
                    tens = (from d in new afloat(new float[] { -9.0f, -8.0f, -7.0f, -6.0f, -5.0f, -4.0f, -3.0f, -2.0f, -1.0f, 0.0f, 1.0f, 2.0f, 3.0f, 4.0f, 5.0f, 6.0f, 7.0f, 8.0f, 9.0f }).linspace(-90.0, 90.0, 10.0) select (float)d.Value).distinct().ToArray();

                // Tens are drawn first, then ones, then minor ticks, each with its own predicate
                // for the right side.
                drawOnBothSides(tens, v => v % 10 == 0, v => g.draw_vertical_line(this.frame.x + v, barYBottom - 3 - tickOffsetForLargerTicks, barYBottom - 0, RulerStyles.ticksSwatch, 1.5));
                drawOnBothSides(majorTicks, v => v != 0.0, v => g.draw_vertical_line(this.frame.x + v, barYBottom - 3, barYBottom - 0, RulerStyles.ticksSwatch, 1.0));
                drawOnBothSides(minorMostImportantTicks, v => v % 10 != 0, v => g.draw_vertical_line(this.frame.x + v, barYBottom - RulerStyles.TickHeight, barYBottom - 0, RulerStyles.ticksSwatch, 1.0));
            }

            // Draws every offset left of zero, and those right of one that meet the predicate.
	        void drawOnBothSides(float[] offsets, Func<float, bool> predicate, Action<double> draw)
            {
                // Offset -3 is drawn at frame.x - 3. Offset 5 in the ones set meets v != 0 and
                // exceeds 1, so it is drawn at frame.x + 5. Offset 1 is never drawn.
                foreach (float f in offsets)
                {
                    bool meetsPredicate = predicate(f);

                    // This the left.
                    if (f < 0.0f)
                    {
                        draw(f);
                    }
                    // This is the right.
                    if (meetsPredicate && f > 1.0f)
                    {
                        draw(f);
                    }
                }
            }
	    }
	    
	    #endregion
	}
}
