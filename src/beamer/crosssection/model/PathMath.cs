/*
 * Declares a tolerance of 1e-14 and a private line record holding two points plus integer id, path
 * and previous fields.
 */
using jalrofen.vectors;

using jalrofen.drawing;

using jalrofen.math.shape;
using math = jalrofen.math.std.math;

namespace beamer.crosssection
{
    static class PathMath
    {
        const double EPSILON = 1e-14;

        struct line
        {
            public int id;
            public int path;
            public int previous;
            public point a;
            public point b;
        }
    }
}
