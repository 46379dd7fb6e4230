/*
 * Groups one plot segment's vectors: the x positions and, alongside them, forces, forcesX,
 * moments, thetas, deltas and deltasX.
 */
using ixtaro.numerics;

using jalrofen.numerics;
using NumericVector = ixtaro.numerics.NumericVector;

namespace ixsavo.model.plots
{
	struct plot_segment
	{
		public NumericVector
		x,
		forces,
		forcesX,
		moments,
		thetas,
		deltas,
		deltasX;

	}
}
