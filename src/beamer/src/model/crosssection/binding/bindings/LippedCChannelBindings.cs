/*
 * Gives a lipped C channel four editable dimensions, depth, thickness, flange width and lip
 * length, each reading and writing one field of LippedCChannelCrossSection. The getters use Value,
 * so reading a field that is still null throws, and the section's init must fill them first.
 */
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
        /// <summary>
        /// The keys route Binding's shared lookups: depth goes to Depth, flange_width to Width and
        /// thickness to WallThickness. None of those lookups matches lip_length.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LippedCChannelBindings()
        {
            this.depth = new Binding("h", new[] { beamer.model.db.shape_property_key.depth },
                m => ((LippedCChannelCrossSection)m).totalHeight.Value, (m, value) => ((LippedCChannelCrossSection)m).totalHeight = value);
            this.thickness = new Binding("t", new[] { beamer.model.db.shape_property_key.thickness },
                m => ((LippedCChannelCrossSection)m).thickness.Value, (m, value) => ((LippedCChannelCrossSection)m).thickness = value);
            this.flange_width = new Binding("b", new[] { beamer.model.db.shape_property_key.flange_width },
                m => ((LippedCChannelCrossSection)m).flange_width.Value, (m, value) => ((LippedCChannelCrossSection)m).flange_width = value);
            this.lip_length = new Binding("d", new[] { beamer.model.db.shape_property_key.lip_length },
                m => ((LippedCChannelCrossSection)m).lip_length.Value, (m, value) => ((LippedCChannelCrossSection)m).lip_length = value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Binding[] getBindings()
        {
            return new[] { this.depth, this.thickness, this.flange_width, this.lip_length };
        }
    }
}
