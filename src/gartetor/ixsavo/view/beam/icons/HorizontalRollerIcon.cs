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
			//	A triangle under the beam (over it for sign1 -1) on two rollers, which roll along the ground line.
			var s = sign1 ?? 1;
			double x1 = Location.x, x2 = Location.x + Size.x, xm = (x1 + x2) / 2;
			var apex = Location.y + s * screenBeamHalfThickness;
			var baseY = apex + s * Size.y * 0.6;
			// The wheels have radius 0.12 of the height and are centered 0.3 of the width in from
			// each end. The ground line lies 2r past the base, touching their far side.
			var r = Size.y * 0.12;
			g.draw(new polyline(new Vector(xm, apex), new Vector(x1, baseY), new Vector(x2, baseY), new Vector(xm, apex)) { Pen = basePen });
			g.draw(new circle(new Vector(x1 + Size.x * 0.3, baseY + s * r), r) { Pen = basePen });
			g.draw(new circle(new Vector(x2 - Size.x * 0.3, baseY + s * r), r) { Pen = basePen });
			g.draw(new lineseg(new Vector(x1, baseY + s * 2 * r), new Vector(x2, baseY + s * 2 * r)) { Pen = basePen });
		}
    }
}
