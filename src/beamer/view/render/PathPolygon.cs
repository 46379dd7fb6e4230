/*
 * One cross-section outline ready to draw, with its path, pen and optional fill.
 * PolygonPipeline.drawPolygon skips it when culled and fills it with fill.
 */
using jalrofen.drawing;
using jalrofen.vectors;
using static beamer.view.render.PolygonPipeline;
using Vector = jalrofen.vectors.Vector;
using utils = jalrofen.utils;
using beamer.common.render;

namespace beamer.view.render
{
    /*
     * Basic cross section drawing
     */
    class PathPolygon
    {
        public path path;
        public double depth;
        public bool culled;
        public color? fill = null;
        public Pen pen;
    }
}
