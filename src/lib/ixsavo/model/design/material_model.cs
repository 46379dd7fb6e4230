using ixtaro.numerics;
using ixtaro.tools.translations;

namespace ixsavo.model.design {
    internal record material_model {
        private readonly material_reference? _reference;
        private readonly string _renderHint;
        private readonly value_with_units _elasticModulus;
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
        public value_with_units weightDensity { get => _weightDensity; init => _weightDensity = value; }
        public value_with_units? bendingStrength { get => _bendingStrength; init => _bendingStrength = value; }
        public value_with_units? negativeBendingStrength { get => _negativeBendingStrength; init => _negativeBendingStrength = value; }
        public value_with_units? shearStrength { get => _shearStrength; init => _shearStrength = value; }
        public value_with_units? yieldStrength { get => _yieldStrength; init => _yieldStrength = value; }
        public value_with_units? minimumTensileStrength { get => _minimumTensileStrength; init => _minimumTensileStrength = value; }

        public material_model() { }
    }
}
