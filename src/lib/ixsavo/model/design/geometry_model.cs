/*
 * Holds a cross-section as an analysis file stores it: a render hint, area, moment of inertia and
 * an optional library reference, all init-only. The JsonIgnore properties give a geometry card
 * snake_case names; they stay out of serialized output, and all but moment_of_inertia are worked
 * out rather than stored.
 */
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

        // The section's values as the geometry card reads them: the file keeps its area and moment of inertia, the others
        // are the library shape's it names.
        [Newtonsoft.Json.JsonIgnore] public value_with_units? moment_of_inertia => momentOfInertia;
        [Newtonsoft.Json.JsonIgnore] public value_with_units? moment_of_inertia_x => issue.moment_of_inertia_x;
        [Newtonsoft.Json.JsonIgnore] public value_with_units? moment_of_inertia_y => issue.moment_of_inertia_y;
        [Newtonsoft.Json.JsonIgnore] public value_with_units? radius_of_gyration_x => issue.radius_of_gyration_x;
        [Newtonsoft.Json.JsonIgnore] public value_with_units? radius_of_gyration_y => issue.radius_of_gyration_y;
        [Newtonsoft.Json.JsonIgnore] public value_with_units? plastic_modulus_z_x => issue.plastic_modulus_z_x;
        [Newtonsoft.Json.JsonIgnore] public value_with_units? plastic_modulus_z_y => issue.plastic_modulus_z_y;
        [Newtonsoft.Json.JsonIgnore] public value_with_units? elastic_modulus_s_x => issue.elastic_modulus_s_x;
        [Newtonsoft.Json.JsonIgnore] public value_with_units? elastic_modulus_s_y => issue.elastic_modulus_s_y;
        /// <summary>
        /// Nothing here is cached: each derived getter builds a new minimal_beam_setup_model around
        /// this record and reruns sectionProperties, so reading all eight derived values runs the
        /// section analysis eight times.
        /// </summary>
        ixsavo.model.calculation.section_properties.section_values issue =>
            ixsavo.analysis.GeometryAnalysis.sectionProperties(new ixsavo.model.calculation.minimal_beam_setup_model { crossSection = this }).issue;

        public geometry_model() { }
    }
}
