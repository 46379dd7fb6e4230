/*
 * Gives a lipped Z section five editable dimensions: depth, thickness, top and bottom flange
 * widths, and lip length. Each one reads and writes one field of LippedZCrossSection. The getters
 * use Value, so a field left null throws on read, and the section's init has to run first.
 */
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
        /// <summary>
        /// Both flange widths carry flange_width, so Binding.Width finds top_flange_width, which is
        /// listed first. A write through Binding.Width changes only the top flange and leaves the
        /// bottom flange as it was.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LippedZBindings()
        {
            this.depth = new Binding("h", new[] { beamer.model.db.shape_property_key.depth },
                m => ((LippedZCrossSection)m).depth.Value, (m, value) => ((LippedZCrossSection)m).depth = value);
            this.thickness = new Binding("t", new[] { beamer.model.db.shape_property_key.thickness },
                m => ((LippedZCrossSection)m).thickness.Value, (m, value) => ((LippedZCrossSection)m).thickness = value);
            this.top_flange_width = new Binding("b_t", new[] { beamer.model.db.shape_property_key.flange_width },
                m => ((LippedZCrossSection)m).top_flange_width.Value, (m, value) => ((LippedZCrossSection)m).top_flange_width = value);
            this.bottom_flange_width = new Binding("b_b", new[] { beamer.model.db.shape_property_key.flange_width },
                m => ((LippedZCrossSection)m).bottom_flange_width.Value, (m, value) => ((LippedZCrossSection)m).bottom_flange_width = value);
            this.lip_length = new Binding("d", new[] { beamer.model.db.shape_property_key.lip_length },
                m => ((LippedZCrossSection)m).lip_length.Value, (m, value) => ((LippedZCrossSection)m).lip_length = value);
        }
        /// <summary>
        /// The top flange width must stay ahead of the bottom one. If they were swapped, the shared
        /// Width lookup would edit the bottom flange.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Binding[] getBindings()
        {
            return new[] { this.depth, this.thickness, this.top_flange_width, this.bottom_flange_width, this.lip_length };
        }
    }
}
