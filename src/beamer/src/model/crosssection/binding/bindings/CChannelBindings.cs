/*
 * Gives a C channel six editable dimensions: total height, web thickness, and a thickness and
 * width for each flange. Each one is mapped to one field of CChannelCrossSection. The property
 * keys let Binding's shared Depth, Width and WallThickness find a matching entry, and they take
 * the first match in getBindings order.
 */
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
        /// <summary>
        /// The top and bottom flanges share the flange_thickness and flange_width keys, so a key
        /// lookup cannot tell them apart. Binding.Width reaches the top flange's width, and
        /// Binding.WallThickness reaches the web through web_thickness. No shared dimension lists
        /// flange_thickness.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CChannelBindings()
        {
            this.TotalHeight = new Binding("h", new[] { beamer.model.db.shape_property_key.depth },
                m => ((CChannelCrossSection)m).totalHeight, (m, value) => ((CChannelCrossSection)m).totalHeight = value);
            this.MiddleSectionThickness = new Binding("H_w", new[] { beamer.model.db.shape_property_key.web_thickness },
                m => ((CChannelCrossSection)m).middleSectionThickness, (m, value) => ((CChannelCrossSection)m).middleSectionThickness = value);
            this.TopSectionThickness = new Binding("H_f", new[] { beamer.model.db.shape_property_key.flange_thickness },
                m => ((CChannelCrossSection)m).topSectionThickness, (m, value) => ((CChannelCrossSection)m).topSectionThickness = value);
            this.TopSectionLength = new Binding("W_f", new[] { beamer.model.db.shape_property_key.flange_width },
                m => ((CChannelCrossSection)m).topSectionLength, (m, value) => ((CChannelCrossSection)m).topSectionLength = value);
            this.BottomSectionThickness = new Binding("H_b", new[] { beamer.model.db.shape_property_key.flange_thickness },
                m => ((CChannelCrossSection)m).bottomSectionThickness, (m, value) => ((CChannelCrossSection)m).bottomSectionThickness = value);
            this.BottomSectionLength = new Binding("W_b", new[] { beamer.model.db.shape_property_key.flange_width },
                m => ((CChannelCrossSection)m).bottomSectionLength, (m, value) => ((CChannelCrossSection)m).bottomSectionLength = value);
        }
        /// <summary>
        /// The top flange comes before the bottom. Swapping them would make Binding.Width edit the
        /// bottom flange's width instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Binding[] getBindings()
        {
            return new[] { this.TotalHeight, this.MiddleSectionThickness, this.TopSectionThickness, this.TopSectionLength, this.BottomSectionThickness, this.BottomSectionLength };
        }
    }
}
