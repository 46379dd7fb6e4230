/*
 * Models a C channel: a web of full height joined to top and bottom flanges, each flange with its
 * own length and thickness, plus optional root and toe radii and flange slope. It supplies the
 * "c_channel" render hint, default sizes and the thickness list that CrossSectionModel works from.
 */
using ixsavo.crosssection.serialization;
using beamer.model.db;
using beamer.model.material;
using ixtaro.numerics;
using ixtaro.numerics.io;
using Newtonsoft.Json;
using CalcAs.can.geom.ixn.sections;
using ClipperLib;
using beamer.view.section;
using jalrofen.config;
using jalrofen.vectors;

namespace beamer.model.crosssection
{
    class CChannelCrossSection : CrossSectionModel, HasTaperedFlange, HasRootRadius, HasToeRadius
    {
        public value_with_units totalHeight;
        public value_with_units middleSectionThickness;
        public value_with_units topSectionLength;
        public value_with_units topSectionThickness;
        public value_with_units bottomSectionLength;
        public value_with_units bottomSectionThickness;

        public override string renderHint => SectionTypes.c_channel;

        public value_with_units? root_radius { get; set; } = null;
        public value_with_units? toe_radius { get; set; } = null;

        /// <summary>
        /// Null means no slope is set.
        /// </summary>
        public double? flangeSlope { get; set; }

        /// <summary>
        /// Gives a 1 in tall channel with a 0.25 in web and two 0.5 in flanges 0.25 in thick. The
        /// radii and slope stay null.
        /// </summary>
        public override void init(LightweightUserUnitsFacade units)
        {
            totalHeight = units.inches(1);
            middleSectionThickness = units.inches(0.25);
            topSectionLength = units.inches(0.5);
            topSectionThickness = units.inches(0.25);
            bottomSectionLength = units.inches(0.5);
            bottomSectionThickness = units.inches(0.25);
        }

        /// <summary>
        /// Returns three thicknesses in metres in this order: web, top flange, bottom flange. Any
        /// unset value becomes 0.
        /// </summary>
        public override double[] getThicknesses() => new[] { si(middleSectionThickness), si(topSectionThickness), si(bottomSectionThickness) };

        public override ShapeSelector getCategory() => ShapeSelector.sections;
    }
}
