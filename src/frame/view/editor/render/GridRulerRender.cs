using System.Runtime.CompilerServices;
using jalrofen.app;
using jalrofen.config;
using jalrofen.drawing;
using jalrofen.drawing.extensions;
using jalrofen.drawing.objects;
using jalrofen.drawing.outlining;
using jalrofen.drawing.shapes;
using jalrofen.drawing.shapes.bounds;
using jalrofen.system;
using jalrofen.vectors;
using jalrofen.view;
using ixtaro.numerics;
using frame.view.editor.view;
using frame.model.file;

namespace frame.view.editor.render; 

static class GridRulerRender {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void drawLabelsOnRulers(
        IGraphics g, 
        rectangle screenRectangle, 
        vector_with_units world, 
        number_display_formatting format, 
        LightweightUserUnitsFacade units, 
        color foreground, 
        Vector screenLocation,
        Padding safeInsets
    ) {
    }
}
