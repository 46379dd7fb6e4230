using ixtaro.numerics;
using System.Runtime.CompilerServices;

namespace beamer.model.crosssection.binding.bindings
{
    internal class LippedCChannelBindings : ICrossSectionBindings
    {
        readonly Binding depth;
        readonly Binding thickness;
        readonly Binding flange_width;
        readonly Binding lip_length;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LippedCChannelBindings()
        {
        }
    }
}
