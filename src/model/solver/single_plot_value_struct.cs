/*
 * Holds a single value each of Force, ForceX, Moment, Theta and Delta.
 */
using ixtaro.numerics;

namespace ixsavo.model.solver
{
	struct single_plot_value
	{
		public NumericValue Force;
		public NumericValue ForceX;
		public NumericValue Moment;
		public NumericValue Theta;
		public NumericValue Delta;
	}
}
