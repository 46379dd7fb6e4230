using ixtaro.geometry;
using ixtaro.numerics;
using beamer.model.table_view;
using System.Runtime.CompilerServices;

namespace beamer.model.crosssection.binding.bindings
{
    internal class IBeamBindings : ICrossSectionBindings
    {
        readonly Binding TotalHeight;
        readonly Binding MiddleSectionThickness;
        readonly Binding TopSectionLength;
        readonly Binding TopSectionThickness;
        readonly Binding BottomSectionLength;
        readonly Binding BottomSectionThickness;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IBeamBindings()
        {
        }
    }
}
