/*
 * Computes the geometric properties of closed polygon paths from sums taken over each edge: signed
 * area, first moments for the centroid, and second moments about the origin's axes, which are then
 * shifted to the centroid. Counter-clockwise outlines add and clockwise holes subtract because
 * each edge's cross product carries the sign of the winding. Every path is checked by
 * assertClosedPath before its edges are summed, because the edge loop only pairs consecutive
 * points and so needs the last point to repeat the first. Bounds and perimeter take in every point
 * and edge, holes included.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using jalrofen.drawing;
using jalrofen.vectors;

namespace beamer.crosssection
{
    static class ShapePropertiesCalculator
    {
        /// <summary>
        /// Area, centroid, perimeter, bounds and second moments of area about the centroid's x and y axes of closed
        /// paths (outlines counter-clockwise, holes clockwise).
        /// </summary>
        public static (double area, point centroid, double Ix, double Iy, double perimeter, rectangle bounds) properties(point[][] paths)
        {
            // The accumulators run across all paths, so a hole's negative terms cancel part of its
            // outline's terms.
            double area = 0, firstX = 0, firstY = 0, secondX = 0, secondY = 0, perimeter = 0;
            foreach (var path in paths)
            {
                assertClosedPath(path);
                for (var i = 0; i + 1 < path.Length; i++)
                {
                    point p = path[i], q = path[i + 1];
                    // Twice the signed area of the triangle from the origin to p and q, positive
                    // when the edge turns counter-clockwise about the origin.
                    var cross = p.x * q.y - q.x * p.y;
                    area += cross / 2;
                    firstX += (p.x + q.x) * cross / 6;
                    firstY += (p.y + q.y) * cross / 6;
                    // Second moments about the origin's axes. For the unit square
                    // (0,0),(1,0),(1,1),(0,1),(0,0), the two edges with a nonzero cross give 1/12
                    // + 3/12, so secondX is 1/3.
                    secondX += (p.y * p.y + p.y * q.y + q.y * q.y) * cross / 12;
                    secondY += (p.x * p.x + p.x * q.x + q.x * q.x) * cross / 12;
                    perimeter += (q - p).length;
                }
            }
            // An empty paths array, or paths that are all empty, leaves no points, and Min then
            // throws InvalidOperationException.
            var points = paths.SelectMany(path => path).ToArray();
            double left = points.Min(p => p.x), bottom = points.Min(p => p.y);
            var bounds = new rectangle(left, bottom, points.Max(p => p.x) - left, points.Max(p => p.y) - bottom);
            // A zero net area divides by zero here, which gives NaN or infinity rather than an
            // exception.
            var centroid = new point(firstX / area, firstY / area);
            // Parallel axis shift to the centroid. For the unit square, Ix = 1/3 - 1 * 0.5 * 0.5 =
            // 1/12.
            return (area, centroid, secondX - area * centroid.y * centroid.y, secondY - area * centroid.x * centroid.x, perimeter, bounds);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static void assertClosedPath(point[] path)
        {
            const string AssertionNoPath = "No path defined. Please fix beaming code.";
            const string AssertionNoEnd = "Path not terminated - need defined end for stress-strain properties";
            
            if (path.Length > 0)
            {
                // Only a path with more than two points whose first and last points differ by more
                // than 1E-5 throws. An empty path only writes a debug message.
                if(path.Length > 2) // third point enables the check 
                    if (!path.First().EqualsApprox(path.Last(), 1E-5))
                        throw new Exception(AssertionNoEnd);
            }
            else
                System.Diagnostics.Debug.WriteLine(AssertionNoPath);
            // The check above already threw for longer open paths, so this message can only come
            // from a path of one or two points.
            if (path.Length > 0) 
                if (!path.First().EqualsApprox(path.Last(), 1E-5))
                    System.Diagnostics.Debug.WriteLine(AssertionNoEnd);
        }
    }
}
