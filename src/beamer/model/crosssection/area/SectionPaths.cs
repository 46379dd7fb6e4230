using System;
using System.Linq;
using beamer.crosssection;
using beamer.model.render;
using jalrofen.drawing;

namespace beamer.model.crosssection.area
{
    /// <summary>Closed outline paths (first point repeated last); outer outlines run counter-clockwise, holes clockwise.</summary>
    static class SectionPaths
    {
        /// <summary>The polygon through the points x0, y0, x1, y1, ... (in m), scaled.</summary>
        public static rasterized_path polygon(double scale, params double[] xy)
        {
            var points = Enumerable.Range(0, xy.Length / 2 + 1)
                .Select(i => new point(xy[i * 2 % xy.Length] * scale, xy[(i * 2 + 1) % xy.Length] * scale))
                .ToArray();
            return new rasterized_path { path = points };
        }

        /// <summary>A circle of <paramref name="quality"/> segments around (cx, cy), scaled.</summary>
        public static rasterized_path circle(double cx, double cy, double radius, double scale, RasterQuality quality, bool clockwise = false)
        {
            var segments = (int)quality;
            var direction = clockwise ? -1 : 1;
            var points = Enumerable.Range(0, segments + 1)
                .Select(i => 2 * Math.PI * (i % segments) / segments * direction)
                .Select(a => new point((cx + radius * Math.Cos(a)) * scale, (cy + radius * Math.Sin(a)) * scale))
                .ToArray();
            return new rasterized_path { path = points };
        }

        /// <summary>A dimension in m; 0 when it is not set.</summary>
        public static double si(ixtaro.numerics.value_with_units? value) => value?.ValueInDefaultUnits ?? 0;
    }
}
