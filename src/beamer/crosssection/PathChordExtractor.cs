using System.Runtime.CompilerServices;
using beamer.model.render;
using jalrofen.drawing;
using rasterized_path = beamer.model.render.rasterized_path;

namespace beamer.crosssection
{
    /// <summary>
    /// A static class with no members, so nothing here can be called.
    /// </summary>
    static class PathChordExtractor
    {
    }
}
