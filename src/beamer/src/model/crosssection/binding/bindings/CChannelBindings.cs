using ixtaro.geometry;
using ixtaro.numerics;
using beamer.model.table_view;
using System.Runtime.CompilerServices;

namespace beamer.model.crosssection.binding.bindings
{
    internal class CChannelBindings : ICrossSectionBindings
    {
        readonly Binding TotalHeight;
        readonly Binding MiddleSectionThickness;
        readonly Binding TopSectionThickness;
        readonly Binding TopSectionLength;
        readonly Binding BottomSectionThickness;
        readonly Binding BottomSectionLength;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CChannelBindings()
        {
        }
    }
}
