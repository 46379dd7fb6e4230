using jalrofen.drawing;
using jalrofen.vectors;
using ixtaro.numerics;
using beamer.common.render;
using ixsavo.model;
using ixsavo.model.design;
using ixsavo.model.design.loads.support;
using beamer.common.constants;


namespace ixsavo.view.beam.icons
{
    /// <summary> Icon that represents the Simple support constraint in design view. </summary>
    class SimpleIcon : IconRenderer
    {
        public void draw(IGraphics g, Vector Location, Vector Size, double? sign1, double? sign2, double screenScale, Pen basePen, double screenLoadHeight, double screenBeamHalfThickness)
        {
            // The side is carried in the sign of y, so a Location.y of 0 always draws below the
            // beam.
            var indicatorSideChildren = LoadGraphics(g, new Vector(Location.x, (sign1 ?? 1) * Location.y), Size, BCs.PUSH_PULL_SUPPORT, screenScale, basePen, screenLoadHeight, screenBeamHalfThickness);
        }

        /// <summary>
        /// Draws a support that pushes and pulls the beam at one point: a triangle standing on the ground line, hatched
        /// under it (hanging over the beam when location.y is negative), and returns the shapes drawn.
        /// </summary>
        static shape[] LoadGraphics(IGraphics g, Vector location, Vector size, string type, double screenScale, Pen basePen, double screenLoadHeight, double screenBeamHalfThickness)
        {
            // A y of exactly 0 counts as positive.
            var s = location.y < 0 ? -1 : 1;
            var y = System.Math.Abs(location.y);
            double x1 = location.x, x2 = location.x + size.x, xm = (x1 + x2) / 2;
            // The ground line lies 0.7 of the height beyond the beam face.
            var baseY = y + s * (screenBeamHalfThickness + size.y * 0.7);
            var shapes = new System.Collections.Generic.List<shape> {
                new polyline(new Vector(xm, y + s * screenBeamHalfThickness), new Vector(x1, baseY), new Vector(x2, baseY), new Vector(xm, y + s * screenBeamHalfThickness)) { Pen = basePen },
            };
            var step = size.x / 5;
            // The hatch step is a fifth of the width. A zero or negative width draws no hatching.
            for (var x = x1; x < x2; x += step)
                shapes.Add(new lineseg(new Vector(x + step, baseY), new Vector(x, baseY + s * step)) { Pen = basePen.withLineWidth(basePen.Width / 2) });
            foreach (var shape in shapes) g.draw(shape);
            return shapes.ToArray();
        }
    }
}
