using jalrofen.numerics.math;
using jalrofen.vectors;
using ixsavo.model.solver;
using jalrofen.pair;
using static jalrofen.numerics.math.RowReduce;
using ixsavo.solver;

namespace ixsavo.model.matrix
{
    internal struct matrix_method_input
    {

        /// <summary>
        /// A plain double with no unit attached.
        /// </summary>
        public double beamLength { set => _beamLength = value; }
        double _beamLength;

        /// <summary>
        /// Cross sectional span from the origin where a load occurs to the end of the beam or terminus of the load's effects.
        /// </summary>
        public (double width, double value, double xStart)[] EIA { set => _EIA = value; }
        (double width, double value, double xStart)[] _EIA;

        /// <summary>
        /// Raw arrays as given; nothing here sorts or validates them.
        /// </summary>
        public ConstraintPrimitive[] rawConstraints { set => _rawConstraints = value; }
        ConstraintPrimitive[] _rawConstraints;

        public LoadPrimitive[] rawLoads { set => _rawLoads = value; }
        LoadPrimitive[] _rawLoads;
    }
}
