using System.Runtime.CompilerServices;
using jalrofen.drawing;

namespace beamer.crosssection
{
    /// <summary>
    /// A static class with no members, so nothing here can be called.
    /// </summary>
    static class RasterizeUtils
    {
    }
}
