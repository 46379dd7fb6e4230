using jalrofen.drawing;
using jalrofen.vectors;
using ixtaro.numerics;
using beamer.common.render;
using ixsavo.model;
using beamer.common.constants;

using ixsavo.model.design;
using ixsavo.model.design.loads;
using ixsavo.model.design.loads.support;

namespace ixsavo.view.beam.icons
{
	/// <summary>	The icon used when placing vertical to support. </summary>
	class VerticalRollerIcon : IconRenderer
	{
		/// <summary>	How far from the beam the roller's pivot (the triangle's point) lies, in points.	</summary>
		const double widthAtPivots = 10;

		public void draw(IGraphics g, Vector Location, Vector Size, double? sign1, double? sign2, double screenScale, Pen basePen, double screenLoadHeight, double screenBeamHalfThickness)
		{
			var z = Location.x + Size.x;

			// The apex is always widthAtPivots toward positive y, whatever sign1 and Size.y are.
			var tri = new polyline(new Vector(Location.x, Location.y), new Vector(z, Location.y), new Vector((Location.x + z) / 2, Location.y + widthAtPivots)) { Pen = basePen.withLineCap(line_caps.lc_round).withLineWidth(screenLoadHeight - screenBeamHalfThickness) };
			g.draw(tri);
		}
	}
}
