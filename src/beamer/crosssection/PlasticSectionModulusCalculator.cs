using System.Runtime.CompilerServices;
using beamer.model.render;
using jalrofen.drawing;
using jalrofen.vectors;

namespace beamer.crosssection
{
    static class PlasticSectionModulusCalculator
    {
        /// <summary>
        /// Twenty halvings narrow a bisection interval by 2^20 = 1,048,576, about a millionth of
        /// its width.
        /// </summary>
        const int BISECT_ITERATIONS = 20;
    }
}
