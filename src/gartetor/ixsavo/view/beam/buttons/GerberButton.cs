/*
 * Draws the Gerber button over the base background as one path of ten points with two arc breaks,
 * stroked at three quarters of the button pen's width. Every y offset is multiplied by sign, so
 * positiveOrientation mirrors the glyph vertically.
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
    /// <summary>	Renderer for the "Gerber" button in design view.	</summary>
    class GerberButton : LoadButton
    {
        public override string loadOrSupportType => BCs.GERBER;
        public override void Draw(IGraphics g)
        {
            int sign = this.positiveOrientation ? 1 : -1;
            // display the button background
            base.Draw(g);

            var outlinePath = new path() { Pen = this.buttonPen.withLineWidth(0.75 * this.buttonPen.line_width) };

            // The path starts and ends at (0.35r, 0), so it closes. At r 20 and sign 1 it goes to
            // (0, 12), breaks to an arc point at (7, 22), then (14, 12 + BEAM_THICKNESS), down to
            // x 14 at half the pen width, across to x 7, up to (7, 12), breaks to an arc point at
            // (14, 28), and returns through (0, 12).
            outlinePath.add(new pathpoint { p = this.Center + new Vector(this.circle.radius * 0.35, 0), cmd = segment.Line },
                              new pathpoint { p = this.Center + new Vector(0, this.circle.radius * 0.6 * sign), cmd = segment.Line },
                              new pathpoint { p = this.Center + new Vector(this.circle.radius * 0.35, this.circle.radius * 1.1 * sign), cmd = segment.ArcTo_BreakBefore },
                              new pathpoint { p = this.Center + new Vector(this.circle.radius * 0.7, (this.circle.radius * 0.6 * sign) + (BEAM_THICKNESS * sign)), cmd = segment.Line },
                              new pathpoint { p = this.Center + new Vector(this.circle.radius * 0.7, (BEAM_THICKNESS * 0) + (buttonPen.line_width / 2) * sign), cmd = segment.Line },
                              new pathpoint { p = this.Center + new Vector(this.circle.radius * (0.7 - 0.35), (BEAM_THICKNESS * 0) + (buttonPen.line_width / 2 * sign)), cmd = segment.Line },
                              new pathpoint { p = this.Center + new Vector(this.circle.radius * (0.7 - 0.35), this.circle.radius * 0.6 * sign), cmd = segment.Line },
                              new pathpoint { p = this.Center + new Vector(0.7 * this.circle.radius, this.circle.radius * 1.4 * sign), cmd = segment.ArcTo_BreakBefore },
                              new pathpoint { p = this.Center + new Vector(0, this.circle.radius * 0.6 * sign), cmd = segment.Line },
                              new pathpoint { p = this.Center + new Vector(this.circle.radius * 0.35, 0), cmd = segment.Line });

            // The path is emitted with Begin followed by append_segments, not with a single draw
            // call.
            outlinePath.Begin(g);
            outlinePath.append_segments(g);
        }
    }
}
