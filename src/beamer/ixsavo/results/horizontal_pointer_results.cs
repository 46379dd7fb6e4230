using ixsavo.val;

namespace ixsavo.model.calculation
{
    /// <summary>
    /// Where the pointer (ruler) stands along the beam's diagrams, and what the design gives there.
    /// </summary>
    internal struct horizontal_pointer_results
    {
        public double x;
        public double positionAlongGraph_0_1;
        /// <summary>The ratio of the value at the pointer to its limit, where the diagram has one.</summary>
        public double? limit_check_value;
        /// <summary>Where the pointer stands (m), the shear (N) and moment (N·m) there, and the deflections (m): the beam's, under its live loads alone, and that less the camber.</summary>
        public pointer_position point;
        public pointer_shear flexural_shear;
        public pointer_moment flexural;
        public pointer_displacement deflection, live_load_deflection, cambered_live_load_deflection;
        /// <summary>The available strengths (N) against buckling, bearing and tension rupture (none: the design makes no such check).</summary>
        public pointer_strength buckling_strength;
        public pointer_strength[] bearing_strengths, tension_rupture_strengths;
    }

    /// <summary>A result where the pointer stands, in its units.</summary>
    internal struct pointer_value { public measure value; }
    internal struct pointer_position { public pointer_value? x; }
    internal struct pointer_shear { public pointer_value? V; }
    internal struct pointer_moment { public pointer_value? M; }
    internal struct pointer_displacement { public pointer_value? y; }
    internal struct pointer_strength { public pointer_value P; }
}
