/*
 * A stored material entry as serialized to JSON or YAML. It holds identity and grading text
 * fields, an elastic modulus, a weight density and a set of strengths, most of them optional. As a
 * record, two instances with equal property values compare equal.
 */
using System;
using ixtaro.numerics;
using Newtonsoft.Json;
using YamlDotNet;
using YamlDotNet.Serialization;

namespace beamer.model.material
{
    record material_db_record_dao
    {
        public String id { get; set; }
        public String country { get; set; }
        public string standardCode { get; set; }
        public string reference { get; set; }
        public string nameKey { get; set; }
        public String speciesKey { get; set; }
        public String speciesCombination { get; set; }
        public String category { get; set; }
        public String gradingType { get; set; }
        public String gradeKey { get; set; }
        public String gradeCode { get; set; }

        /// <summary>
        /// One of the two value-with-units properties besides weightDensity that is not marked
        /// nullable; the other strengths may be absent.
        /// </summary>
        public value_with_units_dao elasticModulus { get; set; }
        public value_with_units_dao? elasticModulusYY { get; set; }
        public value_with_units_dao weightDensity { get; set; }
        public value_with_units_dao? yieldStrength { get; set; }
        /// <summary>
        /// Each entry gives a strength for one shape category and carries a value and its units as
        /// separate parts.
        /// </summary>
        public (ShapeSelector shape, value_with_units_dao value, value_with_units_dao units)[] yieldStrengths { get; set; }
        public value_with_units_dao? yieldStrengthShear { get; set; }
        public value_with_units_dao? ultimateStrengthTension { get; set; }
        /// <summary>
        /// The low and high bounds are either both present or both absent, because the whole pair
        /// is nullable.
        /// </summary>
        public (value_with_units_dao, value_with_units_dao)? ultimateStrengthTensionRange { get; set; }
        public (ShapeSelector shape, value_with_units_dao value, value_with_units_dao units)[] ultimateStrengths { get; set; }
        public value_with_units_dao? ultimateStrengthCompression { get; set; }
        public value_with_units_dao? ultimateStrengthShear { get; set; }
        public value_with_units_dao? ultimateStrengthShearYY { get; set; }
        public value_with_units_dao? extremeFiberStress { get; set; }
        public value_with_units_dao? extremeFiberStressNegative { get; set; }
        public value_with_units_dao? extremeFiberStressYY { get; set; }

        /// <summary>
        /// Literal style makes YAML write this text as a block, so its line breaks survive a round
        /// trip.
        /// </summary>
        [YamlMember(ScalarStyle = YamlDotNet.Core.ScalarStyle.Literal)]
        public string extremeFiberStressesPsi { get; set; }
    }
}
