/*
 * Gives an angle section four editable dimensions, a length and a thickness for each leg, and each
 * one reads and writes one field of AngleCrossSection. Every getter and setter casts the model, so
 * using one of these bindings on any other kind throws InvalidCastException.
 */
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
        /// <summary>
        /// The short leg maps to the vertical fields and the long leg to the horizontal ones. Both
        /// thickness bindings carry the thickness key, so Binding.WallThickness takes the first in
        /// getBindings order and edits the short, vertical leg.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AngleBindings()
        {
            this.ShortLegLength = new Binding("L_s", new[] { beamer.model.db.shape_property_key.width },
                m => ((AngleCrossSection)m).verticalLegLength, (m, value) => ((AngleCrossSection)m).verticalLegLength = value);
            this.ShortLegThickness = new Binding("t_s", new[] { beamer.model.db.shape_property_key.thickness },
                m => ((AngleCrossSection)m).verticalLegThickness, (m, value) => ((AngleCrossSection)m).verticalLegThickness = value);
            this.LongLegLength = new Binding("L_l", new[] { beamer.model.db.shape_property_key.depth },
                m => ((AngleCrossSection)m).horizontalLegLength, (m, value) => ((AngleCrossSection)m).horizontalLegLength = value);
            this.LongLegThickness = new Binding("t_l", new[] { beamer.model.db.shape_property_key.thickness },
                m => ((AngleCrossSection)m).horizontalLegThickness, (m, value) => ((AngleCrossSection)m).horizontalLegThickness = value);
        }
        /// <summary>
        /// A new array is built on each call. Its order decides which binding the shared key
        /// lookups find first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Binding[] getBindings()
        {
            return new[] { this.ShortLegLength, this.ShortLegThickness, this.LongLegLength, this.LongLegThickness };
        }
    }
}
