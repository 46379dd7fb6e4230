using jalrofen.drawing;
using jalrofen.vectors;

using beamer.common.render;
using ixsavo.model.design;
using beamer.common.constants;
using ixsavo.model.design.loads.support;

namespace ixsavo.view.beam.buttons
{
    /// <summary>	Renderer for the "Spring" button in design view.	</summary>
    class SpringButton : LoadButton
    {
        public override string loadOrSupportType => BCs.SPRING;

        /// <summary>The spring's zigzag, from the beam down, in units of the glyph's size.</summary>
        static readonly Vector[] springGeoAr = {
            new Vector(0, -0.5), new Vector(0, -0.3), new Vector(-0.25, -0.2), new Vector(0.25, -0.05), new Vector(-0.25, 0.1),
            new Vector(0.25, 0.25), new Vector(0, 0.3), new Vector(0, 0.45), new Vector(-0.3, 0.45), new Vector(0.3, 0.45),
        };

        public override void Draw(IGraphics g)
        {
            int sign = this.positiveOrientation ? 1 : -1;
            // display the button background
            base.Draw(g);

            // draw the spring
            double size = pixels_per_meter * 0.3 * inch;

            // n points make n−1 strokes, so the ten points draw nine segments, spanning y −0.5 to
            // 0.45 of size.
            for (int i = 0; i < springGeoAr.Length - 1; ++i)
            {
                // size is 0.3 inch in pixels and does not depend on the button radius.
                g.draw(new lineseg(this.Center + size * springGeoAr[i], this.Center + size * springGeoAr[i + 1]) { Pen = buttonPen });
            }
        }
    }
}
