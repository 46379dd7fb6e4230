using ixtaro.numerics;
using ixtaro.tools.translations;

namespace ixsavo.model.design {
    ///<summary>schema for geometry in beam analysis file</summary>
    internal record geometry_model {
        private readonly string _renderHint;
        private readonly value_with_units _momentOfInertia;
        private readonly value_with_units _area;
        private readonly cross_section_reference? _reference;

        public string renderHint { get => _renderHint; init => _renderHint = value; }
        public value_with_units momentOfInertia { get => _momentOfInertia; init => _momentOfInertia = value; }
        public value_with_units area { get => _area; init => _area = value; }
        public cross_section_reference? reference { get => _reference; init => _reference = value; }

        public geometry_model() { }
    }
}
