using jalrofen.drawing;
using jalrofen.vectors;

using beamer.common.render;
using beamer.common.constants;
using ixsavo.model;
using ixsavo.model.design;
using ixsavo.model.design.loads;
using ixsavo.model.design.loads.beam;

namespace ixsavo.view.beam.icons
{
	/// <summary> Icon that represents the Gerber support constraint in design view. </summary>
	class GerberIcon : IconRenderer
	{
		public void draw(IGraphics g, Vector Location, Vector Size, double? sign1, double? sign2, double screenScale, Pen basePen, double screenLoadHeight, double screenBeamHalfThickness)
		{
			//	A Gerber joint: the beam's two parts meet at a hinge on its axis, the one resting on a seat under the other.
			var x = Location.x + Size.x / 2;
			// The pin radius is at least half the beam's thickness, or else a fifth of the width.
			// A width of 20 with a half-thickness of 3 gives 4.
			var r = System.Math.Max(screenBeamHalfThickness, Size.x / 5);
			g.draw(new lineseg(new Vector(x - Size.x / 2, Location.y + r), new Vector(x, Location.y + r)) { Pen = basePen });
			g.draw(new lineseg(new Vector(x, Location.y - r), new Vector(x + Size.x / 2, Location.y - r)) { Pen = basePen });
			// Filling before the stroke hides the two half-lines' ends under the pin.
			g.fill_circle(new Vector(x, Location.y), r, color.white);
			g.draw(new circle(new Vector(x, Location.y), r) { Pen = basePen });
		}
	}
}
