/*
 * Declares the static GridInterpolation2d class, which has no members.
 */
using System.Runtime.CompilerServices;

using ixsavo.data;

namespace ixsavo.material
{
    static class GridInterpolation2d
    {
    }
}
