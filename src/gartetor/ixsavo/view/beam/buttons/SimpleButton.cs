/*
 * Draws the simple-support button over the base background using a local helper that returns one
 * line segment across a circle: one long segment through the center, then seven short ones in a
 * row at y -0.44r*sign.
 */
using System;
using jalrofen.drawing;
using jalrofen.vectors;
using jalrofen.vectors.linear_structures;

using beamer.common.render;
using ixsavo.model.design;
using beamer.common.constants;
using ixsavo.model.design.loads.support;

namespace ixsavo.view.beam.buttons
{
    /// <summary>	Renderer for the "Simple" button in design view.	</summary>
    class SimpleButton : LoadButton
    {
        public override string loadOrSupportType => BCs.PUSH_PULL_SUPPORT;

        public override void Draw(IGraphics g)
        {
            int sign = this.positiveOrientation ? 1 : -1;
            // display the button background
            base.Draw(g);

            // draw the semicircle
            g.draw(simple_support(this.Center + new Vector(0, 0), 0.8 * this.circle.radius, sign == 1 ? 180 : 0, 180));

            // draw the supports:
            for (int i = 0; i < 7; i += 1) g.draw(simple_support(this.Center + new Vector((-0.6 + (i * 0.2)) * this.circle.radius, -0.44 * this.circle.radius * sign), 0.127 * this.circle.radius, 0, 180));

            // "simple_support" helper function
            lineseg simple_support(Vector position, double e_radius, int _startAngle, int _span)
            {
                // The helper places points at (sin, cos) times e_radius, so angles count from the
                // y axis, and a span of 180 gives opposite ends. At start 180 the long segment
                // runs from (0, -0.8r) to (0, 0.8r); at start 0 it is the same segment reversed.
                // Each short one spans y from 0.127r to -0.127r at x = -0.6r, -0.4r, up to 0.6r.
                var line_seg = new lineseg(position + new Vector(e_radius * (Math.Sin((_startAngle * Math.PI) / 180)), e_radius * (Math.Cos((_startAngle * Math.PI) / 180))),
                                             position + new Vector(e_radius * (Math.Sin(((_startAngle + _span) * Math.PI) / 180)), e_radius * (Math.Cos(((_startAngle + _span) * Math.PI) / 180)))) { Pen = this.buttonPen.withLineCap(line_caps.lc_butt) };

                return line_seg;
            }
        }
    }
}
