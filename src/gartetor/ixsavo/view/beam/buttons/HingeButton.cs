/*
 * Draws the hinge button: over the base background, a closed four-sided outline, a small circle at
 * the center and a base line. All are placed in fractions of the radius r and mirrored vertically
 * by sign.
 */
using jalrofen.drawing;
using jalrofen.vectors;
using jalrofen.vectors.linear_structures;

using beamer.common.render;
using ixsavo.model.design;
using beamer.common.constants;
using ixsavo.model.design.loads.support;

namespace ixsavo.view.beam.buttons
{
    /// <summary>	Renderer for the "Hinge" button in design view.	</summary>
    class HingeButton : LoadButton
    {
        public override string loadOrSupportType => BCs.HINGE;

        public override void Draw(IGraphics g)
        {
            int sign = this.positiveOrientation ? 1 : -1;
            // display the button background
            base.Draw(g);

            // display the sector
            var my_path = new path { Pen = this.buttonPen.withLineWidth(0.75 * this.buttonPen.line_width) };

            // Setting fields on the array's elements in place needs pathpoint to be a value type.
            // The five points trace (0.4r, 0), (0, 0.6r*sign), (-0.4r, 0) and (0, -0.2r*sign),
            // then return to the first point, closing the shape.
            var point_list = new pathpoint[5];
            point_list[0].p = this.Center + new Vector(0.4 * this.circle.radius, 0);
            point_list[0].cmd = segment.Line;
            point_list[1].p = this.Center + new Vector(0, 0.6 * this.circle.radius * sign);
            point_list[1].cmd = segment.Line;
            point_list[2].p = this.Center + new Vector(-0.4 * this.circle.radius, 0);
            point_list[2].cmd = segment.Line;
            point_list[3].p = this.Center + new Vector(0, -0.2 * this.circle.radius * sign);
            point_list[3].cmd = segment.Line;
            point_list[4].p = this.Center + new Vector(0.4 * this.circle.radius, 0);
            point_list[4].cmd = segment.Line;

            foreach (var iter in point_list) my_path.add(iter);
            my_path.Begin(g);
            my_path.append_segments(g);
            // The center circle has radius 0.2r. The base line lies at y -0.2r*sign, the height of
            // the outline's fourth corner, and spans x from -0.7r to 0.7r.
            g.draw(new circle(this.Center, 0.2 * this.circle.radius) { Pen = buttonPen });

            //	... and the base line.
            g.draw(new lineseg(this.Center + new Vector(-0.7 * this.circle.radius, -sign * 0.2 * this.circle.radius), this.Center + new Vector(0.7 * this.circle.radius, -sign * 0.2 * this.circle.radius)) { Pen = this.buttonPen });
        }
    }
}
