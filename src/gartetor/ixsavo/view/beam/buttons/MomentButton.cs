/*
 * Draws the moment button over the base background: two thin arcs and a circle around a point 0.3r
 * from the center, two thick ring arcs, and two line segments from that point. sign, from
 * positiveOrientation, mirrors the glyph vertically and reverses its turning direction.
 */
using System;
using assert = System.Diagnostics.Debug;

using fcs.math.functions;
using jalrofen.drawing;
using jalrofen.vectors;

using beamer.common.render;
using ixsavo.model.design;
using beamer.common.constants;

namespace ixsavo.view.beam.buttons
{
    /// <summary>	Renderer for the "Moment" button in design view.	</summary>
    class MomentButton : LoadButton
    {
        public override string loadOrSupportType => BCs.MOMENT;

        public override void Draw(IGraphics g)
        {
            int sign = this.positiveOrientation ? 1 : -1;
            // display the button background
            base.Draw(g);

            var thickPen = buttonPen.withLineWidth(this.buttonPen.line_width * 1.2);
            // startAngle is 0 for a positive moment and 180 for a negative one. The thin arcs
            // below use it: the first runs from 1.1*startAngle to 1.1*(startAngle - sign*270),
            // that is 0 to -297 or 198 to 495.
            var startAngle = sign == 1 ? 0 : 180;

            // draw the moment
            g.draw(new arc(1.1 * startAngle, 1.1 * (startAngle - sign * 270), Center + new Vector(0, -0.3 * this.circle.radius * sign), 0.25 * (0.3 * this.circle.radius)) { Pen = thickPen.withLineCap(line_caps.lc_flat) }); g.draw(new arc(90 + startAngle + 45 * sign, startAngle - sign * 270, Center + new Vector(0, -0.2 * this.circle.radius * sign), 0.25 * (0.3 * this.circle.radius)) { Pen = thickPen.withLineCap(line_caps.lc_flat) });

            // draw a circle at the center of the moment load
            g.draw(new circle(Center + new Vector(0, -0.3f * this.circle.radius * sign), 0.25f * (0.3f * this.circle.radius)) { Pen = this.buttonPen.withLineWidth(1.3 * this.buttonPen.line_width) });

            // q sets the ring's thickness: at r 20 and line width 1, q = 6/4.6 - 0.5, about 0.80,
            // so the ring is about 1.05 thick.
            double q = (0.3 * this.circle.radius / 4.6) - (this.buttonPen.line_width / 2);

            // Debug.Assert checks only in debug builds.
            assert.Assert(circle.radius >= 0);
            // This ring has outer radius 0.3r and no translation. Its sweep ends at -270 for sign
            // 1 and at 450 for sign -1.
            g.draw(new thickarc(xOuter: 0,
                                   yOuter: 0.3 * this.circle.radius,
                                   xInner: 0,
                                   yInner: (0.3 * this.circle.radius) - q * 1.3,
                                   startAngle: startAngle,
                                   arcAngle: startAngle - sign * 270,
                                   span: line_spans.rad_complete,
                                   resolution: 5)
            { Pen = this.buttonPen.withLineWidth((q * 1.3) / this.circle.radius) });

            assert.Assert(circle.radius >= 0);
            // The second ring piece sweeps sign*20 and is moved to the moment point (Center.x,
            // Center.y - 0.3r*sign).
            g.draw(new thickarc(xOuter: 0,
                                   yOuter: 0.3 * this.circle.radius,
                                   xInner: 0,
                                   yInner: (0.3 * this.circle.radius) - q * 1.3,
                                   startAngle: startAngle,
                                   arcAngle: sign * 20,
                                   span: line_spans.rad_complete,
                                   resolution: 5)
            { Pen = this.buttonPen.withLineWidth((q * 1.3) / this.circle.radius), translation = new Vector(Center.x, Center.y - 0.3 * this.circle.radius * sign) });
            // sector is 250 or -250. (sector + 2)*sign is then 252 for sign 1 and 248 for sign -1,
            // so both segments use the angle -252 or -68 degrees, converted to radians.
            double sector = (270 - 20) / sign;

            g.draw(new lineseg(new Vector(Center.x, Center.y - 0.3 * this.circle.radius * sign), new Vector((float)(Center.x + (0.1 - (q * 1.3)) * this.circle.radius * Math.Cos((startAngle - (sector + 2) * sign) * Math.PI / 180)), (float)(Center.y + (0.075 + (q * 1.3)) * this.circle.radius * Math.Sin((startAngle - (sector + 2) * sign) * Math.PI / 180) - (0.3 * this.circle.radius * sign)))) { Pen = this.buttonPen.withLineWidth(q * 1.3) });

            // This segment mirrors the previous one by subtracting the offsets. Its end is cast to
            // int, which truncates toward zero, where the first segment's end is cast to float.
            g.draw(new lineseg(new Vector(Center.x, Center.y - 0.3 * this.circle.radius * sign), new Vector((int)(Center.x - (0.1 - (q * 1.3)) * this.circle.radius * Math.Cos((startAngle - (sector + 2) * sign) * Math.PI / 180)), (int)(Center.y - (0.075 + (q * 1.3)) * this.circle.radius * Math.Sin((startAngle - (sector + 2) * sign) * Math.PI / 180) - (0.3 * this.circle.radius * sign)))) { Pen = this.buttonPen.withLineWidth(q * 1.3) });
        }
    }
}
