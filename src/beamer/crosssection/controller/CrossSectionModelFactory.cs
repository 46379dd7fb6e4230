using System.Runtime.CompilerServices;
using beamer.model;
using beamer.model.db;
using beamer.model.material;
using beamer.model.shape;

namespace beamer.crosssection.controller
{
    static class CrossSectionModelFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        static CrossSectionModelFactory()
        {
        }
    }
}
