using jalrofen.drawing;
using jalrofen.vectors;
using beamer.common.render;
using ixsavo.model;
using beamer.common.constants;

using ixsavo.model.design;
using beamer.common.util;
using ixsavo.model.design.loads;
using ixsavo.model.design.loads.beam;
using ixsavo.model.design.loads.support;

namespace ixsavo.view.beam.icons
{
	/// <summary> Icon that represents the FixedView support constraint in design view. </summary>
	class FixedIcon : IconRenderer
	{
		public void draw(IGraphics g, Vector Location, Vector Size, double? sign1, double? sign2, double screenScale, Pen basePen, double screenLoadHeight, double screenBeamHalfThickness)
		{
			//	A wall across the beam's end: at the left end (sign1 -1) its hatching lies left of it, at the right end right of it.
			var s = sign1 ?? -1;
			// The wall stands at the horizontal center, Size.y tall and centered on Location.y.
			var x = Location.x + Size.x / 2;
			double top = Location.y - Size.y / 2, bottom = Location.y + Size.y / 2;
			g.draw(new lineseg(new Vector(x, top), new Vector(x, bottom)) { Pen = basePen });
			var step = Size.y / 5;
			// The step is a fifth of the height, so about five strokes are drawn. A zero or
			// negative height draws no hatching.
			for (var y = top; y < bottom; y += step)
				g.draw(new lineseg(new Vector(x, y + step), new Vector(x + s * step, y)) { Pen = basePen.withLineWidth(basePen.Width / 2) });
		}
	}
}
