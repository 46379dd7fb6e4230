using jalrofen.drawing;
using jalrofen.vectors;
using beamer.common.render;
using ixsavo.model;
using beamer.common.constants;

using ixsavo.model.design;
using ixsavo.model.design.loads;
using ixsavo.model.design.loads.beam;

namespace ixsavo.view.beam.icons
{
	/// <summary>	Icon for 'adding a force to the simulation'	</summary>
	class ForceIcon : IconRenderer
	{
		public void draw(IGraphics g, Vector Location, Vector Size, double? sign1, double? sign2, double screenScale, Pen basePen, double screenLoadHeight, double screenBeamHalfThickness)
		{
			//	The arrow stands Size.y long over the beam when the force pushes down (sign1 -1, the default) and under it when it pushes up.
			var s = sign1 ?? -1;
			var x = Location.x + Size.x / 2;
			// The tip touches the beam face and the tail lies Size.y beyond it.
			var tip = new Vector(x, Location.y + s * screenBeamHalfThickness);
			var start = tip + new Vector(0, s * Size.y);
			g.draw(new lineseg(start, tip) { Pen = basePen });
			// The head length is the smaller of half the width and a third of the height. For
			// 12×30 it is 6, and its half-width is 0.6 of that.
			var back = (start - tip).withMagnitudeOf(System.Math.Min(Size.x / 2, Size.y / 3));
			var side = back.rotateNinetyDegrees() * 0.6;
			g.draw(new polyline(tip + back + side, tip, tip + back - side) { Pen = basePen });
		}
	}
}
