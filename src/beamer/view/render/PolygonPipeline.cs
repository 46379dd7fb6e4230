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
        }
    }
}
