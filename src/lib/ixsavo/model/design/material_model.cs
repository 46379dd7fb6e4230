/*
 * Holds a beam's material as stored in an analysis file: an optional library reference, a render
 * hint, an elastic modulus and weight density that are always present, and optional shear modulus
 * and strengths. A snake_case JsonIgnore view serves a material card, and the with*Value methods
 * return edited copies instead of changing this one. midpoint_temperature is the only settable,
 * unsaved property; with-expressions still copy it, and record equality still compares it.
 */
using ixtaro.numerics;
using ixtaro.tools.translations;

namespace ixsavo.model.design {
    internal record material_model {
        private readonly material_reference? _reference;
        private readonly string _renderHint;
        /// <summary>
        /// Unlike its neighbours this field is not readonly, because the elastic_modulus setter
        /// writes it in place on an existing instance instead of making a copy.
        /// </summary>
        private value_with_units _elasticModulus;
        private readonly value_with_units? _shearModulus;
        private readonly value_with_units _weightDensity;
        private readonly value_with_units? _bendingStrength;
        private readonly value_with_units? _negativeBendingStrength;
        private readonly value_with_units? _shearStrength;
        private readonly value_with_units? _yieldStrength;
        private readonly value_with_units? _minimumTensileStrength;

        public material_reference? reference { get => _reference; init => _reference = value; }
        /// <summary>The temperature the material's properties are taken at (an embedded beam editor's; not kept in the file).</summary>
        [Newtonsoft.Json.JsonIgnore] public double midpoint_temperature { get; set; }
        public string renderHint { get => _renderHint; init => _renderHint = value; }
        public value_with_units elasticModulus { get => _elasticModulus; init => _elasticModulus = value; }
        public value_with_units? shearModulus { get => _shearModulus; init => _shearModulus = value; }
        /// <summary>
        /// The value is non-nullable, so a material always yields a weight density, and density
        /// never returns null for it.
        /// </summary>
        public value_with_units weightDensity { get => _weightDensity; init => _weightDensity = value; }
        public value_with_units? bendingStrength { get => _bendingStrength; init => _bendingStrength = value; }
        public value_with_units? negativeBendingStrength { get => _negativeBendingStrength; init => _negativeBendingStrength = value; }
        public value_with_units? shearStrength { get => _shearStrength; init => _shearStrength = value; }
        public value_with_units? yieldStrength { get => _yieldStrength; init => _yieldStrength = value; }
        public value_with_units? minimumTensileStrength { get => _minimumTensileStrength; init => _minimumTensileStrength = value; }

        // The material's values as the material card reads and writes them.
        /// <summary>The elastic modulus; a design given none keeps its own.</summary>
        [Newtonsoft.Json.JsonIgnore] public value_with_units? elastic_modulus { get => elasticModulus; set { if (value is value_with_units v) _elasticModulus = v; } }
        /// <summary>
        /// The card's name density maps to weightDensity; the card only reads it, and nothing here
        /// sets it after creation.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore] public value_with_units? density => weightDensity;
        [Newtonsoft.Json.JsonIgnore] public value_with_units? shear_modulus => shearModulus;
        [Newtonsoft.Json.JsonIgnore] public value_with_units? yield_strength => yieldStrength;
        [Newtonsoft.Json.JsonIgnore] public value_with_units? bending_strength => bendingStrength;
        [Newtonsoft.Json.JsonIgnore] public value_with_units? negative_bending_strength => negativeBendingStrength;
        [Newtonsoft.Json.JsonIgnore] public value_with_units? shear_strength => shearStrength;
        [Newtonsoft.Json.JsonIgnore] public value_with_units? minimum_tensile_strength => minimumTensileStrength;
        /// <summary>
        /// Like the elastic_modulus setter, a null leaves the modulus alone:
        /// withElasticModulusValue(null) returns this same instance, not a copy.
        /// </summary>
        public material_model withElasticModulusValue(value_with_units? value) => value is value_with_units v ? this with { elasticModulus = v } : this;
        /// <summary>
        /// These accept null and store it, so withShearModulusValue(null) returns a copy whose
        /// shearModulus is cleared, unlike the elastic-modulus method above.
        /// </summary>
        public material_model withShearModulusValue(value_with_units? value) => this with { shearModulus = value };
        public material_model withYieldStrengthValue(value_with_units? value) => this with { yieldStrength = value };
        public material_model withMinimumTensileStrengthValue(value_with_units? value) => this with { minimumTensileStrength = value };
        public material_model withBendingStrengthValue(value_with_units? value) => this with { bendingStrength = value };
        public material_model withNegativeBendingStrengthValue(value_with_units? value) => this with { negativeBendingStrength = value };
        public material_model withShearStrengthValue(value_with_units? value) => this with { shearStrength = value };

        public material_model() { }
    }
}
