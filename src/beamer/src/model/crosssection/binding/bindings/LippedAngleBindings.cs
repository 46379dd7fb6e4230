/*
 * Gives a lipped angle four editable dimensions: its two leg lengths, its lip length and its
 * shared thickness. Each one is tied to one field of LippedAngleCrossSection. The getters read
 * through Value, so they throw InvalidOperationException on a field that is still null, and reads
 * need the section's init to have run first.
 */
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
        /// <summary>
        /// The short leg carries the width key and the long leg the depth key, so Binding.Width and
        /// Binding.Depth land on them. The lip is also labelled d, but shared lookups match by
        /// property key and not by this label, so Binding.Depth never reaches the lip.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LippedAngleBindings()
        {
            this.short_leg_length = new Binding("L_s", new[] { beamer.model.db.shape_property_key.width },
                m => ((LippedAngleCrossSection)m).vertical_leg_length.Value, (m, value) => ((LippedAngleCrossSection)m).vertical_leg_length = value);
            this.lip_length = new Binding("d", new[] { beamer.model.db.shape_property_key.lip_length },
                m => ((LippedAngleCrossSection)m).lip_length.Value, (m, value) => ((LippedAngleCrossSection)m).lip_length = value);
            this.long_leg_length = new Binding("L_l", new[] { beamer.model.db.shape_property_key.depth },
                m => ((LippedAngleCrossSection)m).horizontal_leg_length.Value, (m, value) => ((LippedAngleCrossSection)m).horizontal_leg_length = value);
            this.thickness = new Binding("t", new[] { beamer.model.db.shape_property_key.thickness },
                m => ((LippedAngleCrossSection)m).thickness.Value, (m, value) => ((LippedAngleCrossSection)m).thickness = value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Binding[] getBindings()
        {
            return new[] { this.short_leg_length, this.lip_length, this.long_leg_length, this.thickness };
        }
    }
}
