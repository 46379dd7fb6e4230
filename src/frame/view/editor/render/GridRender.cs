/*
 * Draws the editor's one-metre background grid and its metre labels from the world-to-screen
 * transform.
 */
using jalrofen.drawing;
using System.Runtime.CompilerServices;
using jalrofen.vectors;
using frame.model.file;
using jalrofen.view;
using ixtaro.numerics;
using jalrofen.drawing.shapes;
using jalrofen.app;
using static ixtaro.numerics.numeric;
using jalrofen.system;
using jalrofen.drawing.extensions;
using jalrofen.drawing.shapes.bounds;
using jalrofen.drawing.objects;


namespace frame.view.editor.render {
    static class GridRender {
        /// <summary>
        /// Converts to pixels: logicalPixelsPerInch times a margin tuning parameter.
        /// </summary>
        public static double screenPadding { [MethodImpl(MethodImplOptions.NoInlining)] get => Application.shared.logicalPixelsPerInch * jib_drafting.tuning_parameters.sketching_pen_margins; }
        public static Font gridFont { [MethodImpl(MethodImplOptions.NoInlining)] get => new(Font.Default.name, 12, false, false); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void drawGridLabels(IGraphics g, FrameViewModel model, Matrix worldToScreen, rectangle screen, color gridTextColor, Padding safeInsets) {
            // a line each metre, a label each metre that leaves room for its text, along the bottom and left edges
            var (s, ox, oy) = (worldToScreen.scaling, worldToScreen.tx, worldToScreen.ty);
            // s is screen pixels per metre, and each label needs about 40 pixels. For example, s =
            // 25 gives ceil(1.6) = 2, so every second metre is labelled; any s of 40 or more
            // labels each metre.
            var labelEvery = System.Math.Max(1, System.Math.Ceiling(40 / s));
            var font = gridFont;
            var brush = new SolidBrush(gridTextColor);
            // Runs from the first whole metre right of the screen's left edge to the last one
            // before its right edge. World x maps to ox + x * s.
            for (var x = System.Math.Ceiling((screen.left - ox) / s); x <= (screen.right - ox) / s; x++) {
                g.drawLine(new point(ox + x * s, screen.top), new point(ox + x * s, screen.bottom), 0.5, gridTextColor.withAlpha(0.15));
                if (x % labelEvery == 0) g.drawText(x + " m", font, brush, new point(ox + x * s + 2, screen.bottom - safeInsets.bottom - 2));
            }
            // World y grows upward, so it maps to oy - y * s. The range runs from the bottom
            // edge's metre to the top edge's.
            for (var y = System.Math.Ceiling((oy - screen.bottom) / s); y <= (oy - screen.top) / s; y++) {
                g.drawLine(new point(screen.left, oy - y * s), new point(screen.right, oy - y * s), 0.5, gridTextColor.withAlpha(0.15));
                if (y % labelEvery == 0) g.drawText(y + " m", font, brush, new point(screen.left + safeInsets.left + 2, oy - y * s - 2));
            }
        }
    }
}
