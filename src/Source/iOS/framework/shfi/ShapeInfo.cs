/*
 * Wraps one database row for a steel shape and derives from it designations, section properties, a
 * calculation kind, symmetry and a drawable cross-section model. Columns are read by name from
 * sourceData, through its indexer for text and value() for numbers. A missing row gives null
 * strings and default numbers rather than an exception. calculation_type maps the section type
 * code to a SectionTypes key, and both symmetry and model branch on that key, so a new kind of
 * section must be mapped there before either can handle it.
 */
using System;
using System.Collections.Generic;
using beamer.model.parser;
using beamer.model.shape;
using ixtaro.numerics;

namespace beamer.model.shape
{
    record ShapeInfo
    {
        public string sectionType { get; init; }
        public string[] standards { get; init; }
        public Row sourceData { get; init; }
        public Dictionary<string, string> stringValues { get; init; }
        /// <summary>
        /// An alias of stringValues: both return the same dictionary reference.
        /// </summary>
        public Dictionary<string, string> contents => stringValues;
        /// <summary>
        /// Unlike the init-only members above, this has a setter, so it can be replaced after the
        /// record is created.
        /// </summary>
        public beamer.model.parser.TokenString[] tokenStrings { get; set; }

        /// <summary>
        /// Gives a two-entry array: the designation, then the standards joined with ", ". For
        /// example, standards {"A", "B"} gives "A, B", and null standards give an empty second
        /// entry.
        /// </summary>
        public string[] dbDisplayString => new[] { designationId, string.Join(", ", standards ?? Array.Empty<string>()) };
        /// <summary>
        /// The FPS designation is preferred, and SI is used only when the FPS column is null.
        /// </summary>
        public string designationId => designationFPS ?? designationSI;
        /// <summary>
        /// The US and EU names are obsolete aliases of the FPS and SI designations.
        /// </summary>
        [Obsolete]
        public string designationUS => designationFPS;
        /// <summary>
        /// The text columns are null when the row is absent or has no such column.
        /// </summary>
        public string designationFPS => sourceData?["designation_fps"];
        public string designationFPSAlt => sourceData?["designation_fps_alt"];
        public string designationSI => sourceData?["designation_si"];
        public string designationSIAlt => sourceData?["designation_si_alt"];
        [Obsolete]
        public string designationEU => designationSI;

        public string material => sourceData?["material"];

        /// <summary>
        /// The numeric columns fall back to default(value_with_units) when the row or column is
        /// missing, so callers never get null.
        /// </summary>
        public value_with_units Ix => sourceData?.value("inertia_xx") ?? default;
        public value_with_units Iy => sourceData?.value("inertia_yy") ?? default;
        public value_with_units Area => sourceData?.value("area") ?? default;
        /// <summary>
        /// Uses flange_width when it is present and falls back to the width column only when
        /// flange_width is missing.
        /// </summary>
        public value_with_units Width => sourceData?.value("flange_width") ?? sourceData?.value("width") ?? default;
        public value_with_units Height => sourceData?.value("depth") ?? default;

        /// <summary>
        /// name and type are plain aliases of designationId and sectionType.
        /// </summary>
        public string name => designationId;
        public string type => sectionType;
        /// <summary>Depth in m.</summary>
        public double h => sourceData?.value("depth")?.ValueInDefaultUnits ?? 0;

        /// <summary>The cross-section model the strength calculations treat the shape as (a SectionTypes key).</summary>
        public string calculation_type => sectionType switch
        {
            "W" or "M" or "S" or "HP" => beamer.model.db.SectionTypes.i_beam,
            "C" or "MC" => beamer.model.db.SectionTypes.c_channel,
            "L" => beamer.model.db.SectionTypes.angle,
            "WT" or "MT" or "ST" => beamer.model.db.SectionTypes.t_beam,
            "PIPE" => beamer.model.db.SectionTypes.round_pipe,
            "HSS" => sourceData?["outer_diameter"] != null ? beamer.model.db.SectionTypes.round_pipe : beamer.model.db.SectionTypes.rectangular_pipe,
            _ => sectionType,
        };

        /// <summary>
        /// Angles have no symmetry, channels and tees have single symmetry, and every other key is
        /// treated as doubly symmetric, including unmapped section types. For example, HSS maps to
        /// a pipe key and so is doubly symmetric.
        /// </summary>
        public symmetry symmetry => calculation_type switch
        {
            beamer.model.db.SectionTypes.angle => symmetry.none,
            beamer.model.db.SectionTypes.c_channel or beamer.model.db.SectionTypes.t_beam => symmetry.single,
            _ => symmetry.@double,
        };

        /// <summary>Axis of the major (I1) and minor (I2) moment of inertia: 0 is x-x, 1 is y-y.</summary>
        public (int, int) iDirections => sourceData?.value("inertia_yy")?.ValueInDefaultUnits > sourceData?.value("inertia_xx")?.ValueInDefaultUnits ? (1, 0) : (0, 1);

        /// <summary>The shape's numbers whose columns name a property.</summary>
        public IEnumerable<KeyValuePair<beamer.model.db.NLPropertyDescription, beamer.model.db.NumberPropertyValue?>> properties =>
            System.Linq.Enumerable.Select(
                System.Linq.Enumerable.Where(DirectPropertyValuePairs, pair => Enum.TryParse<beamer.model.db.NLPropertyDescription>(pair.key, out _) && sourceData.value(pair.key) != null),
                pair => KeyValuePair.Create(Enum.Parse<beamer.model.db.NLPropertyDescription>(pair.key), (beamer.model.db.NumberPropertyValue?)new beamer.model.db.NumberPropertyValue { value = sourceData.value(pair.key).Value }));

        /// <summary>
        /// Every column pair of the row, or an empty sequence when there is no row. Because of
        /// that, the filter in properties never runs against a null sourceData.
        /// </summary>
        public IEnumerable<(string key, string value)> DirectPropertyValuePairs => sourceData?.pairs() ?? Array.Empty<(string, string)>();

        /// <summary>The section of the shape's kind with the shape's dimensions, to draw and calculate (null for kinds without one).</summary>
        [Newtonsoft.Json.JsonIgnore]
        public beamer.model.crosssection.CrossSectionModel model
        {
            // Builds a new model object on each read, so edits made to a returned model are not
            // kept.
            get
            {
                // A missing column becomes a default value, so a model is still built with zeroed
                // dimensions instead of failing.
                value_with_units d(string column) => sourceData?.value(column) ?? default;
                // I-beams and channels get equal top and bottom flanges, and tees get only a top
                // flange. An angle's two legs share one thickness column, and a rectangular HSS
                // uses wall_thickness_design for both walls. Round types use the diameter columns.
                // Any other key gives null.
                return calculation_type switch
                {
                    beamer.model.db.SectionTypes.i_beam => new beamer.model.crosssection.IBeamCrossSection
                    {
                        totalHeight = d("depth"), middleSectionThickness = d("web_thickness"),
                        topSectionLength = d("flange_width"), topSectionThickness = d("flange_thickness"),
                        bottomSectionLength = d("flange_width"), bottomSectionThickness = d("flange_thickness"),
                    },
                    beamer.model.db.SectionTypes.c_channel => new beamer.model.crosssection.CChannelCrossSection
                    {
                        totalHeight = d("depth"), middleSectionThickness = d("web_thickness"),
                        topSectionLength = d("flange_width"), topSectionThickness = d("flange_thickness"),
                        bottomSectionLength = d("flange_width"), bottomSectionThickness = d("flange_thickness"),
                    },
                    beamer.model.db.SectionTypes.t_beam => new beamer.model.crosssection.TBeamCrossSection
                    {
                        totalHeight = d("depth"), middleSectionThickness = d("web_thickness"),
                        topSectionLength = d("flange_width"), topSectionThickness = d("flange_thickness"),
                    },
                    beamer.model.db.SectionTypes.angle => new beamer.model.crosssection.AngleCrossSection
                    {
                        verticalLegLength = d("depth"), horizontalLegLength = d("width"),
                        verticalLegThickness = d("thickness"), horizontalLegThickness = d("thickness"),
                    },
                    beamer.model.db.SectionTypes.round_pipe => new beamer.model.crosssection.RoundPipeCrossSection
                    {
                        outerDiameter = d("outer_diameter"), innerDiameter = d("inner_diameter"),
                    },
                    beamer.model.db.SectionTypes.rectangular_pipe => new beamer.model.crosssection.RectangularPipeCrossSection
                    {
                        totalHeight = d("depth"), totalWidth = d("width"),
                        horizontalWallThickness = d("wall_thickness_design"), verticalWallThickness = d("wall_thickness_design"),
                    },
                    _ => null,
                };
            }
        }

        /// <summary>The column the library shows for a shape when none is chosen.</summary>
        public static beamer.model.db.shape_property_key optimized_column => beamer.model.db.shape_property_key.weight;
    }
}
