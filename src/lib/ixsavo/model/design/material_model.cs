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

        public material_reference? reference { init => _reference = value; }
        public string renderHint { init => _renderHint = value; }
        public value_with_units elasticModulus { init => _elasticModulus = value; }
        public value_with_units? shearModulus { init => _shearModulus = value; }
        public value_with_units weightDensity { init => _weightDensity = value; }
        public value_with_units? bendingStrength { init => _bendingStrength = value; }
        public value_with_units? negativeBendingStrength { init => _negativeBendingStrength = value; }
        public value_with_units? shearStrength { init => _shearStrength = value; }
        public value_with_units? yieldStrength { init => _yieldStrength = value; }
        public value_with_units? minimumTensileStrength { init => _minimumTensileStrength = value; }

        public material_model() { }
    }
}
