/*
 * Fits a sprite's section to its view. It builds the section's turn, finds the bounds of the
 * turned points, and scales uniformly so the shape fits the inset client rectangle. It then
 * centres the shape and stores the result as the options' world transform, which
 * SectionDrawingService.drawSection reads.
 */
using System.Runtime.CompilerServices;
using jalrofen.drawing;
using beamer.common.render;

namespace beamer.view.render
{
    class SectionLayoutService
    {
        private SectionDrawingService _drawer;

        public SectionDrawingService drawer
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _drawer = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SectionLayoutService()
        {
        }

        /// <summary>
        /// Sets the options' world transform so that the sprite's section, turned by its degrees clockwise, fills the
        /// client rectangle (less the inset scale), centred, the section's y axis pointing up.
        /// </summary>
        public void layout(BeamSprite sprite, SectionLayoutOptions options)
        {
            // Rotation by the sprite's degrees with the y axis flipped; the same cos and sin
            // terms, scaled by k, make up the final matrix.
            double a = sprite.degreesClockwise * System.Math.PI / 180, cos = System.Math.Cos(a), sin = System.Math.Sin(a);
            var turned = new jalrofen.vectors.Matrix { a = cos, b = sin, c = sin, d = -cos };
            var points = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.SelectMany(sprite.referenceRasterizedPath, p => p.path));
            // A section with no points returns here and leaves the previous world transform in
            // place.
            if (points.Length == 0) return;
            double left = double.MaxValue, top = double.MaxValue, right = double.MinValue, bottom = double.MinValue;
            foreach (var p in points)
            {
                var q = turned.apply(p);
                left = System.Math.Min(left, q.x); right = System.Math.Max(right, q.x);
                top = System.Math.Min(top, q.y); bottom = System.Math.Max(bottom, q.y);
            }
            // The margin is half of insetScale times the shorter side of the client rectangle; a
            // 400 by 300 rectangle with insetScale 0.2 is deflated by 30.
            var area = options.clientRectangle.deflatedBy(System.Math.Min(options.clientRectangle.width, options.clientRectangle.height) * options.insetScale / 2);
            // The smaller ratio wins, so both extents fit. For example, an area of 340 by 240 and
            // turned extents of 10 by 20 give k = min(34, 12) = 12. The 1e-12 floor keeps a flat
            // section from dividing by zero.
            var k = System.Math.Min(area.width / System.Math.Max(right - left, 1e-12), area.height / System.Math.Max(bottom - top, 1e-12));
            // The scaled centre of the turned bounds, k * (left + right) / 2 and k * (top +
            // bottom) / 2, is moved onto the centre of the area.
            options.worldTransform = new jalrofen.vectors.Matrix
            {
                a = k * cos, b = k * sin, c = k * sin, d = -k * cos,
                tx = area.center.x - k * (left + right) / 2,
                ty = area.center.y - k * (top + bottom) / 2,
            };
        }
    }
}
