using jalrofen.numerics;
using ixsavo.model.design.loads;
using ixsavo.model.design.support;
using ixsavo.solver;
using System;
using System.Linq;

namespace ixsavo.model.solver
{
    /// <summary>
    /// The fully prepared input for the solution. Contains load and support types as used by the solver, suitably translated
    /// from the user oriented input that is stored and read for the application.
    /// </summary>
    internal struct solver_input
    {

        public LoadPrimitive[] loads { set => _loads = value; }
        LoadPrimitive[] _loads;

        /// <summary>
        /// Kept apart from loads; nothing here merges the two arrays.
        /// </summary>
        public LoadPrimitive[] maybeComputed { set => _maybeComputed = value; }
        LoadPrimitive[] _maybeComputed;

        public ConstraintPrimitive[] constraints { set => _constraints = value; }
        ConstraintPrimitive[] _constraints;

        public double beamLength { set => _beamLength = value; }
        double _beamLength;

        /// <summary>
        /// Elastic modulus value of the section
        /// </summary>
        public double E { set => _E = value; }
        double _E;

        /// <summary>
        /// Moment of Inertia of the section
        /// </summary>
        public double I { set => _I = value; }
        double _I;

        public double A { set => _A = value; }
        double _A;

        /// <summary>
        /// Cross sectional span from the origin where a load occurs to the end of the beam or terminus of the load's effects.
        /// </summary>
        [Obsolete]
        public (double width, double value, double xStart)[] EIA { set => _EIA = value; }
        (double width, double value, double xStart)[] _EIA;

        /// <summary>
        /// Helpful for reporting back to user when some loads are generated or imputed by the ex-post solver check, and not modeled by the basic method.
        /// </summary>
        public bool? someLoadsIgnored { set => _someLoadsIgnored = value; }
        /// <summary>
        /// Null until set, so an unset flag differs from an explicit false. The same-named field in
        /// solver_output_flags is non-nullable, so null has no counterpart there.
        /// </summary>
        public bool? _someLoadsIgnored;

        /// <summary>
        /// Helpful for reporting back to user when some constraints are imputed by the ex-post solver check, and not modeled by the basic method.
        /// </summary>
        public bool? someConstraintsIgnored { set => _someConstraintsIgnored = value; }
        public bool? _someConstraintsIgnored;

        /// <summary>
        /// Null until set; nothing here derives it from the loads array.
        /// </summary>
        public bool? anyHorizontalLoads { set => _anyHorizontalLoads = value; }
        public bool? _anyHorizontalLoads;

    }

}
