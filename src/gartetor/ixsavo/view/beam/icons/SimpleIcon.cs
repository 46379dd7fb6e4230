using jalrofen.drawing;
using jalrofen.vectors;
using ixtaro.numerics;
using beamer.common.render;
using ixsavo.model;
using ixsavo.model.design;
using ixsavo.model.design.loads.support;
using beamer.common.constants;


namespace ixsavo.view.beam.icons
{
    /// <summary> Icon that represents the Simple support constraint in design view. </summary>
    class SimpleIcon : IconRenderer
    {
        public void draw(IGraphics g, Vector Location, Vector Size, double? sign1, double? sign2, double screenScale, Pen basePen, double screenLoadHeight, double screenBeamHalfThickness)
        {
            var indicatorSideChildren = LoadGraphics(g, new Vector(Location.x, sign1 ?? 1 * Location.y), Size, BCs.PUSH_PULL_SUPPORT, screenScale, basePen, screenLoadHeight, screenBeamHalfThickness);
        }
    }
}
