using ixtaro.numerics;
using beamer.model;
using beamer.model.table_view;
using System.Runtime.CompilerServices;

namespace beamer.model.crosssection.binding
{
    internal static class CrossSectionBindings
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        static CrossSectionBindings()
        {
        }
    }
}
