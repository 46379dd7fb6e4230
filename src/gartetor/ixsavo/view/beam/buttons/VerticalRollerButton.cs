/*
 * Draws the vertical roller button over the base background: a horizontal line, a wheel of radius
 * 0.25r at y 0.35r*sign, and two concentric circles of radii 0.15r and 0.05r at y 0.6r*sign.
 */
using jalrofen.drawing;
using jalrofen.vectors;
using jalrofen.vectors.linear_structures;

using beamer.common.render;
using ixsavo.model.design;
using beamer.common.constants;
using ixtaro.numerics;
using ixsavo.model.design.loads.support;

namespace ixsavo.view.beam.buttons
{
    /// <summary>	Renderer for the "Vertical Roller" button in design view.	</summary>
    class VerticalRollerButton : LoadButton
    {
        public override string loadOrSupportType => BCs.VERTICAL_ROLLER_SUPPORT;

        public override void Draw(IGraphics g)
        {
            int sign = this.positiveOrientation ? 1 : -1;
            // display the button background
            base.Draw(g);

            // The line spans x from -0.7r to 0.7r. Its y offset is 0.2*sign and is not multiplied
            // by the radius.
            g.draw(new lineseg(this.Center + new Vector(-0.7 * this.circle.radius, 0.2 * sign), this.Center + new Vector(0.7 * this.circle.radius, 0.2 * sign)) { Pen = this.buttonPen });

            g.draw(new circle(this.Center + new Vector(0, 0.35 * this.circle.radius * sign), 0.25 * this.circle.radius));

            g.draw(new circle(this.Center + new Vector(0, 0.6 * this.circle.radius * sign), 0.15 * this.circle.radius));
            g.draw(new circle(this.Center + new Vector(0, 0.6 * this.circle.radius * sign), 0.05 * this.circle.radius));
        }
    }
}
