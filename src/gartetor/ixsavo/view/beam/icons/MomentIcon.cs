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
		}
	}
}
