/*
 * Draws the hinge mark near one end of a member on screen: a plate circle set back from the end
 * toward the other end when the end is hinged, and a bolt dot that is drawn whether or not it is.
 */
using System;
using System.Runtime.CompilerServices;
using jalrofen.drawing;
using jalrofen.vectors;

namespace frame.view.editor.render {
    internal static class HingeRender {
        /// <summary>
        /// World sizes, each capped by a fraction of the member's screen length so that short
        /// members keep their marks inside them.
        /// </summary>
        public const double radiusMeters = 0.10;
        public const double maxRadiusRatio = 0.15;
        public const double offsetMeters = 0.20;
        public const double maxOffsetRatio = 0.30;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void drawHingeAtEndpoint(
            IGraphics g,
            Vector a,
            Vector b,
            bool isHinge,
            bool isHingePreselected, 
            bool isNodeSelected,
            Matrix worldToScreen
        ) {
            var boltSize = 7.0;

            var length = (b - a).length;
            // Set back 0.20 m of screen distance, but at most 30% of the length. At 100 px per
            // metre and a 50-pixel member this is min(20, 15) = 15 px, so t = 0.3. A zero length
            // puts the mark at a.
            var pt = a.lerp(b, length == 0 ? 0 : Math.Min(offsetMeters * worldToScreen.scaling, maxOffsetRatio * length) / length);
            // Radius is capped the same way: min(10, 7.5) = 7.5 px in that example, and 0 for a
            // zero-length member.
            var radius = Math.Min(radiusMeters * worldToScreen.scaling, maxRadiusRatio * length);

            // Runs impl under two strokes, width 2.0 then 1.0, each in its own colour.
            // Preselection takes precedence over node selection.
            void drawType(Action<color> impl) {
                if (isHingePreselected) {
                    g.with_stroke(FrameStyles.hingePreselectedColor, 2.0, impl);
                    g.with_stroke(color.white, 1.0, impl);
                } else if (isNodeSelected) {
                    g.with_stroke(FrameStyles.hingeSelectedOutlineColor, 2.0, impl);
                    g.with_stroke(FrameStyles.hingeSelectedColor, 1.0, impl);
                } else {
                    g.with_stroke(FrameStyles.hingePlateOutlineColor, 2.0, impl);
                    g.with_stroke(FrameStyles.hingePlateColor, 1.0, impl);
                }
            }

            if (isHinge) {
                drawType(color => {
                    g.fill_circle(pt, radius, color);
                });
                drawType(color => {
                    g.stroke_circle(pt, radius, color);
                });
            }

            // draw bolt
            g.fill_circle(pt, boltSize / 3.0, FrameStyles.hingeBoltColor);
            g.stroke_circle(pt, boltSize / 3.0, FrameStyles.hingePlateOutlineColor);
        }
    }
}
