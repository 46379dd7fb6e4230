using ixtaro.numerics;
using System.Runtime.CompilerServices;

namespace beamer.model.crosssection.binding.bindings
{
    internal class LippedZBindings : ICrossSectionBindings
    {
        readonly Binding depth;
        readonly Binding thickness;
        readonly Binding top_flange_width;
        readonly Binding bottom_flange_width;
        readonly Binding lip_length;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LippedZBindings()
        {
        }
    }
}
