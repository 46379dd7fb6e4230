/*
 * Draws the fixed-support button: the base class's round background, then a column of six short
 * horizontal pieces and a closed outline with two arc breaks, all sized in fractions of the button
 * radius r.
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
    /// <summary>	Renderer for the "Fixed" button in design view.	</summary>
    class FixedButton : LoadButton
    {
        public override string loadOrSupportType => BCs.STICK_INTO_BEAM;

        public override void Draw(IGraphics g)
        {
            // sign is +1 or -1 and mirrors only the pieces; no outline point uses it, so the
            // outline looks the same for either orientation.
            int sign = this.positiveOrientation ? 1 : -1;
            // display the button background
            base.Draw(g);

            float dd = this.buttonPen.line_width;
            // hh sets the size of every piece: at radius 20, hh is 0.7.
            float hh = (float)(0.035 * this.circle.radius);

            // The piece polylines carry no pen of their own, so the button pen is begun on g
            // before they are drawn.
            this.buttonPen.Begin(g);

            // draw pieces
            for (int i = 1; i <= 6; ++i)
            {
                // Piece i (1 to 6) is a segment 4hh long, from x - 2hh to x + 2hh, with both ends
                // moved by 2(hh + dd/2) in y. Its y is sign*(-0.6r + 0.25r(i-1)), and its x moves
                // by sign*0.75hh per piece: at r 20 the y values are -12, -7, -2, 3, 8, 13.
                var polylineForPiece = new polyline(this.Center + new Vector((float)(-0.4 * this.circle.radius), 0) + sign * new Vector((i - 1) * 0.75 * hh, 0) + new Vector(1, sign * ((-0.6 * this.circle.radius) + ((i - 1) * 0.25 * this.circle.radius))) - 2 * new Vector(hh, (hh + dd / 2)),
                                                            this.Center + new Vector((float)(-0.4 * this.circle.radius), 0) + sign * new Vector((i - 1) * 0.75 * hh, 0) + new Vector(1, sign * ((-0.6 * this.circle.radius) + ((i - 1) * 0.25 * this.circle.radius))) - 2 * new Vector(-hh, (hh + dd / 2)));
                polylineForPiece.draw(g);
            }

            // create outline around stick-into-beam support
            var outlinePath = new path() { Pen = this.buttonPen.withLineWidth(0.75 * dd) };

            // The outline starts and ends at (0, 0.6r), so the path closes. Its two
            // ArcTo_BreakBefore points sit at (0.6r, -0.1r) and (-0.6r, -0.1r).
            outlinePath.add(new pathpoint { p = this.Center + new Vector(0, this.circle.radius * 0.6f), cmd = segment.Line },
                              new pathpoint { p = this.Center + new Vector(this.circle.radius * 0.6f, 0), cmd = segment.Line },
                              new pathpoint { p = this.Center + new Vector(this.circle.radius * 0.6f, -0.1f * this.circle.radius), cmd = segment.ArcTo_BreakBefore },
                              new pathpoint { p = this.Center + new Vector(this.circle.radius * 0.35f, (BEAM_THICKNESS * 0) + (buttonPen.line_width / 2)), cmd = segment.Line },
                              new pathpoint { p = this.Center + new Vector(-this.circle.radius * 0.35f, (BEAM_THICKNESS * 0) + (buttonPen.line_width / 2)), cmd = segment.Line },
                              new pathpoint { p = this.Center + new Vector(-this.circle.radius * 0.6f, -0.1f * this.circle.radius), cmd = segment.ArcTo_BreakBefore },
                              new pathpoint { p = this.Center + new Vector(-this.circle.radius * 0.6f, 0), cmd = segment.Line },
                              new pathpoint { p = this.Center + new Vector(0, this.circle.radius * 0.6f), cmd = segment.Line });

            outlinePath.draw(g);
        }

        public FixedButton()
        {
            this.buttonIconOffsetPixels = new Vector(0, -BUTTON_INSET);
        }
    }
}
