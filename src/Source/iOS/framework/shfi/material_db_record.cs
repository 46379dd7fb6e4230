using ixtaro.numerics;

namespace beamer.model.material
{
    record material_db_record
    {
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
    }
}
