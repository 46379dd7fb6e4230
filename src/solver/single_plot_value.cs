using jalrofen.numerics;
using ixtaro.numerics;

namespace ixsavo.model.solver
{
    /// <summary>
    /// Suggesting a parametric point plot-able value, denoting variables of load on a slice of a three way problem.
    /// </summary>
    internal struct SinglePlotValue
    {
        /// <summary>
        /// All five fields are NumericValue, so each carries an errorReference alongside its value.
        /// </summary>
        public NumericValue Force;

        public NumericValue ForceX;

        public NumericValue Moment;

        public NumericValue Theta;

        public NumericValue Delta;
    }
}
