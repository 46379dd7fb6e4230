/*
 * Draws the coordinates of one world point on the rulers: its x along the bottom edge under the
 * point and its y along the left edge beside it, both formatted in the given units and notation.
 */
using System;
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
        // x on the bottom ruler below the point, y on the left ruler beside it
        var font = GridRender.gridFont;
        var brush = new SolidBrush(foreground);
        var (x, y) = (world.x.format(units, format), world.y.format(units, format));
        var xSize = Font.measureStringToSize(x, font);
        // Centred under screenLocation.x and clamped so the whole label stays inside. A point at x
        // = 5 with a 60-pixel label would start at -25, so it is pushed to the left edge.
        g.drawText(x, font, brush, new point(Math.Clamp(screenLocation.x - xSize.x / 2, screenRectangle.left, screenRectangle.right - xSize.x), screenRectangle.bottom - safeInsets.bottom - 14));
        // The x label's height sets the top bound, so the y label is not cut off above the screen.
        g.drawText(y, font, brush, new point(screenRectangle.left + safeInsets.left + 2, Math.Clamp(screenLocation.y, screenRectangle.top + xSize.y, screenRectangle.bottom)));
    }
}
