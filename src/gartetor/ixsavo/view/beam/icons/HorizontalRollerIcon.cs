using jalrofen.drawing;
using jalrofen.vectors;
using ixtaro.numerics;
using beamer.common.render;
using ixsavo.model;
using beamer.common.constants;
using ixsavo.model.design;
using ixsavo.model.design.loads.support;

namespace ixsavo.view.beam.icons
{
    /// <summary> Icon that represents the HorizontalRoller support constraint in design view. </summary>
    class HorizontalRollerIcon : IconRenderer
    {
        public void draw(IGraphics g, Vector Location, Vector Size, double? sign1, double? sign2, double screenScale, Pen basePen, double screenLoadHeight, double screenBeamHalfThickness)
        {
        }
    }
}
