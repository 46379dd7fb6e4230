/*
 * Contract for drawing a label icon in a box, given label settings and a screen sign.
 */
using beamer.common.render;

using jalrofen.drawing;
using jalrofen.vectors;

namespace ixsavo.view.beam.labelicon
{
	interface LabelIcon
	{
		void draw(IGraphics g, label_settings _settings, Vector location, Vector size, double screenSign);
	}

}
