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
		}
	}
}
