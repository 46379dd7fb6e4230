/*
 * Draws the horizontal roller button over the base background: a line at y 0.3r*sign from x -0.8r
 * to 0.8r, then two circles of radius 0.25r.
 */
using jalrofen.drawing;
using jalrofen.vectors;
using jalrofen.vectors.linear_structures;
using ixtaro.numerics;

using beamer.common.render;
using ixsavo.model.design;
using ixsavo.model;
using beamer.common.constants;
using ixsavo.model.design.loads.support;

namespace ixsavo.view.beam.buttons
{
	/// <summary>	Renderer for the "Horizontal roller" button in design view.	</summary>
	class HorizontalRollerButton : LoadButton
	{
		public override string loadOrSupportType => BCs.HORIZONTAL_ROLLER_SUPPORT;

		public override void Draw(IGraphics g)
		{
			int sign = this.positiveOrientation ? 1 : -1;
			// display the button background
			base.Draw(g);

			g.draw(new lineseg(this.Center + new Vector(-0.8 * this.circle.radius, sign * this.circle.radius * 0.3), this.Center + new Vector(0.8 * this.circle.radius, sign * this.circle.radius * 0.3)) { Pen = this.buttonPen });

			// two circles
			g.draw(new circle(this.Center + new Vector(this.circle.radius * 0.45 * sign * complex.polar(1, -45)), 0.25 * this.circle.radius));
			// Each circle's center is 0.45r from the button center, along the direction
			// complex.polar gives for -45 or for 225. Multiplying by sign reverses both directions
			// together.
			g.draw(new circle(this.Center + new Vector(this.circle.radius * 0.45 * sign * complex.polar(1, 225)), 0.25 * this.circle.radius));
		}
	}
}
