using jalrofen.drawing;
using jalrofen.vectors;
using beamer.common.render;
using ixsavo.model;
using beamer.common.constants;

using ixsavo.model.design;
using ixsavo.model.design.loads;
using ixsavo.model.design.loads.support;

namespace ixsavo.view.beam.icons
{
	/// <summary> Icon that represents the Hinge support constraint in design view. </summary>
	class HingeIcon : IconRenderer
	{
		public void draw(IGraphics g, Vector Location, Vector Size, double? sign1, double? sign2, double screenScale, Pen basePen, double screenLoadHeight, double screenBeamHalfThickness)
		{
			//	A pin on the beam's axis, held by a triangle standing under the beam (over it for sign1 -1) on the ground line.
			var s = sign1 ?? 1;
			double x1 = Location.x, x2 = Location.x + Size.x, xm = (x1 + x2) / 2;
			// The pin radius is at least half the beam's thickness, or else an eighth of the
			// width.
			var r = System.Math.Max(screenBeamHalfThickness, Size.x / 8);
			var baseY = Location.y + s * Size.y;
			g.draw(new polyline(new Vector(xm, Location.y + s * r), new Vector(x1, baseY), new Vector(x2, baseY), new Vector(xm, Location.y + s * r)) { Pen = basePen });
			// The white fill hides the triangle's apex under the pin.
			g.fill_circle(new Vector(xm, Location.y), r, color.white);
			g.draw(new circle(new Vector(xm, Location.y), r) { Pen = basePen });
			// The ground line extends 15% of the width past each side.
			g.draw(new lineseg(new Vector(x1 - Size.x * 0.15, baseY), new Vector(x2 + Size.x * 0.15, baseY)) { Pen = basePen });
		}
	}
}
