using ixtaro.numerics;
using System.Runtime.CompilerServices;

namespace beamer.model.crosssection.binding.bindings
{
    internal class AngleBindings : ICrossSectionBindings
    {
        readonly Binding ShortLegLength;
        readonly Binding ShortLegThickness;
        readonly Binding LongLegLength;
        readonly Binding LongLegThickness;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AngleBindings()
        {
        }
    }
}
