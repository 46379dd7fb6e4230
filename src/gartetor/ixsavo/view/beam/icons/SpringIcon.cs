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
	/// <summary> Icon that represents the Spring support constraint in design view. </summary>
	class SpringIcon : IconRenderer
	{
		public void draw(IGraphics g, Vector Location, Vector Size, double? sign1, double? sign2, double screenScale, Pen basePen, double screenLoadHeight, double screenBeamHalfThickness)
		{
			//	A spring's zigzag from the beam down to the ground line (up to it for sign1 -1).
			var s = sign1 ?? 1;
			var xm = Location.x + Size.x / 2;
			var y0 = Location.y + s * screenBeamHalfThickness;
			// The four zigzag points alternate 0.3 width left and right between 0.275 and 0.725 of
			// the height.
			var turns = 4;
			var coil = new polyline(new Vector(xm, y0), new Vector(xm, y0 + s * Size.y * 0.15));
			for (var i = 0; i < turns; i++)
				coil.add(new Vector(xm + (i % 2 == 0 ? -1 : 1) * Size.x * 0.3, y0 + s * Size.y * (0.2 + 0.6 * (i + 0.5) / turns)));
			coil.add(new Vector(xm, y0 + s * Size.y * 0.85), new Vector(xm, y0 + s * Size.y));
			coil.Pen = basePen;
			g.draw(coil);
			// The ground line spans the full width at Size.y from the beam face.
			g.draw(new lineseg(new Vector(Location.x, y0 + s * Size.y), new Vector(Location.x + Size.x, y0 + s * Size.y)) { Pen = basePen });
		}
	}
}
