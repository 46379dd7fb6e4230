/*
 * Contract for drawing an icon in a box, given two optional signs, a screen scale, a base pen,
 * load height and beam half thickness.
 */
using beamer.view.render.executor;
using jalrofen.drawing;
using jalrofen.vectors;

namespace ixsavo.view.beam.icons
{
	interface IconRenderer
	{
		void draw(IGraphics g, Vector Location, Vector Size, double? sign1, double? sign2, double screenScale, Pen basePen, double screenLoadHeight, double screenBeamHalfThickness);
	}

}
