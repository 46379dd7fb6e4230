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
            this.TotalHeight = new Binding("h", new[] { beamer.model.db.shape_property_key.depth },
                m => ((IBeamCrossSection)m).totalHeight, (m, value) => ((IBeamCrossSection)m).totalHeight = value);
            this.MiddleSectionThickness = new Binding("H_w", new[] { beamer.model.db.shape_property_key.web_thickness },
                m => ((IBeamCrossSection)m).middleSectionThickness, (m, value) => ((IBeamCrossSection)m).middleSectionThickness = value);
            this.TopSectionLength = new Binding("W_f", new[] { beamer.model.db.shape_property_key.flange_width },
                m => ((IBeamCrossSection)m).topSectionLength, (m, value) => ((IBeamCrossSection)m).topSectionLength = value);
            this.TopSectionThickness = new Binding("H_f", new[] { beamer.model.db.shape_property_key.flange_thickness },
                m => ((IBeamCrossSection)m).topSectionThickness, (m, value) => ((IBeamCrossSection)m).topSectionThickness = value);
            this.BottomSectionLength = new Binding("W_b", new[] { beamer.model.db.shape_property_key.flange_width },
                m => ((IBeamCrossSection)m).bottomSectionLength, (m, value) => ((IBeamCrossSection)m).bottomSectionLength = value);
            this.BottomSectionThickness = new Binding("H_b", new[] { beamer.model.db.shape_property_key.flange_thickness },
                m => ((IBeamCrossSection)m).bottomSectionThickness, (m, value) => ((IBeamCrossSection)m).bottomSectionThickness = value);
        }
        /// <summary>
        /// The order matters to the shared key lookups. The top flange must precede the bottom
        /// flange for Binding.Width to keep editing the top flange.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Binding[] getBindings()
        {
            return new[] { this.TotalHeight, this.MiddleSectionThickness, this.TopSectionLength, this.TopSectionThickness, this.BottomSectionLength, this.BottomSectionThickness };
        }
    }
}
