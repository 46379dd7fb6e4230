using ixtaro.numerics;
using System.Runtime.CompilerServices;

namespace beamer.model.crosssection.binding.bindings
{
    internal class LippedAngleBindings : ICrossSectionBindings
    {
        readonly Binding short_leg_length;
        readonly Binding lip_length;
        readonly Binding long_leg_length;
        readonly Binding thickness;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LippedAngleBindings()
        {
        }
    }
}
