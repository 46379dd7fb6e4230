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
		}
	}
}
