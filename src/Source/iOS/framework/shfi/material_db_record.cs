/*
 * Describes one material record and holds two schemas side by side: unit-bearing strengths with
 * per-shape tables, and the flat columns of the steel and timber tables as plain doubles.
 * designation names the record by its id, or by its standard and name when it has no id. data
 * exposes design-standard values, filling AISC only for records whose unit_system is "AISC".
 */
using System.Linq;
using ixtaro.numerics;

namespace beamer.model.material
{
    record material_db_record
    {
        /// <summary>Density of structural steel, kg/m³.</summary>
        public const double __default_steel_density_SI = 7850;

        /// <summary>
        /// When this is null, designation joins standardName and name with one space and skips null
        /// or empty parts. For example, "S1" and "G2" give "S1 G2", and two empty parts give an
        /// empty string.
        /// </summary>
        public string id { get; set; }
        public bool legacy { get; set; }

        public string nameKey { get; set; }
        public string speciesKey { get; set; }
        public string speciesCombination { get; set; }
        public string category { get; set; }
        public string gradingType { get; set; }

        public string country { get; set; }
        public string standardCode { get; set; }
        public string reference { get; set; }
        public string gradeKey { get; set; }
        public string gradeCode { get; set; }

        public value_with_units elasticModulus { get; set; }
        public value_with_units? shearModulus { get; set; }
        public value_with_units? elasticModulusYY { get; set; }

        public value_with_units weightDensity { get; set; }

        public value_with_units? yieldStrength { get; set; }
        public (ShapeSelector, value_with_units, value_with_units)[] yieldStrengths { get; set; }
        public value_with_units? yieldStrengthShear { get; set; }

        public value_with_units? ultimateStrengthTension { get; set; }
        public (value_with_units, value_with_units)? ultimateStrengthTensionRange { get; set; }
        public (ShapeSelector, value_with_units, value_with_units)[] ultimateStrengths { get; set; }
        public value_with_units? ultimateStrengthCompression { get; set; }

        public value_with_units? ultimateStrengthShear { get; set; }
        public value_with_units? ultimateStrengthShearYY { get; set; }

        public value_with_units? extremeFiberStress { get; set; }
        public value_with_units? extremeFiberStressNegative { get; set; }
        public value_with_units? extremeFiberStressYY { get; set; }
        public (value_with_units, (value_with_units, value_with_units)[])[] extremeFiberStresses { get; set; }

        /* The steel and timber tables' schema: strengths in the record's unit system (SI: Pa, AISC: psi), density in kg/m³. */
        public string name { get; set; }
        public string manufacturingProcess { get; set; }
        /// <summary>
        /// Only an exact, case-sensitive "AISC" makes data fill its AISC entry; any other value,
        /// including null, leaves AISC null.
        /// </summary>
        public string unit_system { get; set; }
        public string standardName { get; set; }
        public string specification { get; set; }
        public string gradeName { get; set; }
        /// <summary>
        /// In AISC records this is in psi, and data divides it by 1000 to get ksi, so 50000 becomes
        /// 50 ksi. A record with no yield reads as 0 here.
        /// </summary>
        public double yield { get; set; }
        public double ultimate { get; set; }
        public double? E { get; set; }
        /// <summary>
        /// This is nullable, unlike yield and ultimate, so a table row without a density stays null
        /// rather than 0.
        /// </summary>
        public double? density { get; set; }
        public string url { get; set; }
        public string validation_status { get; set; }

        /// <summary>How a design names the material: its id, else its standard and grade (the tables' records have no id).</summary>
        [Newtonsoft.Json.JsonIgnore]
        public string designation => id ?? string.Join(" ", new[] { standardName, name }.Where(text => !string.IsNullOrEmpty(text)));

        /// <summary>The record's values as each design standard reads them.</summary>
        [Newtonsoft.Json.JsonIgnore]
        public material_standard_data data => new material_standard_data
        {
            AISC = unit_system == "AISC" ? new aisc_material_data { minYieldStrength = value_with_units.fromDouble(yield / 1000, PressureUnits.Ksi.key) } : null,
        };
    }
}
