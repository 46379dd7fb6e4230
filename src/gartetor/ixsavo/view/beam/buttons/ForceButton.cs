using System;
using jalrofen.drawing;

using jalrofen.vectors;

using beamer.common.render;
using ixsavo.model.design;
using beamer.common.constants;

namespace ixsavo.view.beam.buttons
{
    /// <summary>	Renderer for the "Force" button in design view.	</summary>
    class ForceButton : LoadButton
    {
        public override string loadOrSupportType => BCs.POINT_FORCE;

        /// <summary>The mechanics drawings' stroke: solid.</summary>
        static readonly double[] Mechanics = null;
        /// <summary>Insets of the glyph from the button's center, in 32nds of its radius.</summary>
        double INSET8 => circle.radius * 8 / 32;
        /// <summary>
        /// INSET8, INSET16 and INSET32 are a quarter, a half and the full radius. A radius of 32 px
        /// gives 8, 16 and 32.
        /// </summary>
        double INSET16 => circle.radius * 16 / 32;
        double INSET32 => circle.radius;
        /// <summary>
        /// This is half the radius times sin 60°, about 0.433 of the radius.
        /// </summary>
        double INSET16_sin60 => INSET16 * Math.Sin(Math.PI / 3);
        const double cos60 = 0.5;
        /// <summary>
        /// Multiplying by this converts degrees to radians.
        /// </summary>
        const double degrees = Math.PI / 180;

        public override void Draw(IGraphics g)
        {
            int sign = this.positiveOrientation ? 1 : -1;
            // display the button background
            base.Draw(g);

            // Mechanics is null, which gives a solid stroke.
            var variablePen = buttonPen.withComplexStrokeStyle(Mechanics);

            // draw the arrow centerline
            variablePen.Begin(g);

            // draw the main segment of the arrow
            g.circle(Center + new Vector(INSET16, 0) * 0.5 * sign, -INSET8, -INSET8 * sign, variablePen);

            // first leg
            g.circle(Center + new Vector(INSET16, 0) * 0.5 * sign + new Vector(1, INSET16_sin60 * sign), -INSET8 + INSET16 * cos60, (-INSET8 + INSET16 * cos60) * sign, variablePen);

            // second leg
            g.circle(Center + new Vector(INSET16, 0) * 0.5 * sign + new Vector(1, -INSET16_sin60 * sign), -INSET8 + INSET16 * cos60, (-INSET8 + INSET16 * cos60) * sign, variablePen);

            // tripod legs
            for (var i = 0; i < 3; i += 1)
            {
                // The three legs lie 120° apart, at 0°, 120° and 240°. A negative sign points them
                // through the center the other way.
                var rad = (i * 120) * degrees;
                var cc = new Vector((float)Math.Cos(rad), (float)Math.Sin(rad));
                if (sign == 1) getTripodPolyLine(g, cc);
                else getTripodPolyLine(g, -cc);
            }

            void getTripodPolyLine(IGraphics gg, Vector mm)
            {
                // Each leg runs from just beside the rim (±0.01 radius in x) to a quarter radius
                // out, shifted by the arrow's quarter-radius x offset.
                new polyline(Center + (mm + new Vector(0.01, 0)) * INSET32,
                  Center + mm * INSET8 + new Vector(INSET16, 0) * 0.5 * sign,
                  Center + (mm + new Vector(-0.01, 0)) * INSET32
                              ) { Pen = variablePen }.draw(gg);

            }
        }
    }
}
