/*
 * Strokes and fills one PathPolygon, skipping it when culled. A copy of its pen is sized by the
 * scale and made to hide the edges when wall edges are off.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using beamer.common.render;
using jalrofen.data;
using jalrofen.drawing;
using jalrofen.vectors;

namespace beamer.view.render
{
    static class PolygonPipeline
    {
        static readonly Vector cameraDirection = SectionStylesheet.lightingParams.lightDirection;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static void applyLighting(IEnumerable<Polygon> polygons, SectionStylesheet stylesheet)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void drawPolygon(PathPolygon p, IGraphics g, 
            bool drawWallEdges, 
            double s = 1)
        {
            if (p.culled) return;
            // The with expression yields a new Pen, so the width and colour changes below leave
            // p.pen untouched. A null pen means a default Pen, and a null fill means a clear fill.
            var pen = (p.pen ?? new Pen()) with { fill_color = p.fill ?? color.clear };
            DrawingUtils.modulatePen(pen, s);
            // With wall edges off, a filled polygon's outline takes the fill colour, so no edge
            // line shows.
            if (!drawWallEdges && p.fill is color fill) pen.color = fill;
            g.strokePath(pen, p.path);
        }
    }
}
