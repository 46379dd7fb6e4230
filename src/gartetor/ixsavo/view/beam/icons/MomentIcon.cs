using jalrofen.drawing;
using jalrofen.vectors;
using beamer.common.render;
using ixsavo.model;
using ixsavo.model.design;
using fcs.math.functions;
using ixsavo.model.design.loads;
using beamer.common.constants;
using ixsavo.model.design.loads.beam;

namespace ixsavo.view.beam.icons
{
	/// <summary>	Icon for adding a moment load.	</summary>
	class MomentIcon : IconRenderer
	{
		public void draw(IGraphics g, Vector Location, Vector Size, double? sign1, double? sign2, double screenScale, Pen basePen, double screenLoadHeight, double screenBeamHalfThickness)
		{
			//	Three quarters of a circle about the beam point, turning counterclockwise for a positive moment (sign1 1, the default), with its head at the end.
			var s = sign1 ?? 1;
			var r = Size.x / 2;
			var center = new Vector(Location.x + r, Location.y);
			// A positive moment runs from 45° to −225°, a negative one from 135° to 405°; both
			// sweep 270°.
			double start = s >= 0 ? 45 : 135, end = s >= 0 ? -225 : 405;
			g.draw(new arc(start, end, center, r) { Pen = basePen });
			var a = end * System.Math.PI / 180;
			var tip = center + new Vector(System.Math.Cos(a), System.Math.Sin(a)) * r;
			// The head lies along the tangent at the arc's end, flipped by the sweep's direction.
			// Its length is min(r/2, 6).
			var back = new Vector(System.Math.Sin(a), -System.Math.Cos(a)) * (end > start ? 1 : -1) * System.Math.Min(r / 2, 6);
			var side = back.rotateNinetyDegrees() * 0.6;
			g.draw(new polyline(tip + back + side, tip, tip + back - side) { Pen = basePen });
		}
	}
}
