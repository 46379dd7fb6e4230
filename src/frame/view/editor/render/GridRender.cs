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
        public static double screenPadding { [MethodImpl(MethodImplOptions.NoInlining)] get => Application.shared.logicalPixelsPerInch * jib_drafting.tuning_parameters.sketching_pen_margins; }
        public static Font gridFont { [MethodImpl(MethodImplOptions.NoInlining)] get => new(Application.theme.label_font.name, 12, false, false); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void drawGridLabels(IGraphics g, FrameViewModel model, Matrix worldToScreen, rectangle screen, color gridTextColor, Padding safeInsets) {
        }
    }
}
