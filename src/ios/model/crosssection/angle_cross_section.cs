/*
 * Models an angle section made of a horizontal leg and a vertical leg, each with its own length
 * and thickness, and optional root and toe radii. It reports the "angle" render hint and the
 * sections category to CrossSectionModel, which builds the outline and properties from those
 * values.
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

namespace beamer.model.crosssection
{
    class AngleCrossSection : CrossSectionModel, HasRootRadius, HasToeRadius
    {
        public value_with_units horizontalLegLength;
        public value_with_units horizontalLegThickness;
        public value_with_units verticalLegLength;
        public value_with_units verticalLegThickness;

        public override string renderHint => SectionTypes.angle;

        public value_with_units? root_radius { get; set; } = null;
        public value_with_units? toe_radius { get; set; } = null;

        /// <summary>
        /// Defaults to a 3 in horizontal leg and a 1 in vertical leg, both 0.1 in thick. The radii
        /// stay null.
        /// </summary>
        public override void init(LightweightUserUnitsFacade units)
        {
            horizontalLegLength = units.inches(3);
            verticalLegLength = units.inches(1);
            horizontalLegThickness = units.inches(0.1);
            verticalLegThickness = units.inches(0.1);
        }

        /// <summary>
        /// Returns the horizontal leg's thickness, then the vertical leg's, in metres; si gives 0
        /// for any value that is unset.
        /// </summary>
        public override double[] getThicknesses() => new[] { si(horizontalLegThickness), si(verticalLegThickness) };

        public override ShapeSelector getCategory() => ShapeSelector.sections;
    }
}
