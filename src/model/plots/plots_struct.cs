using ixtaro.numerics;

using jalrofen.numerics;
using NumericVector = ixtaro.numerics.NumericVector;

namespace ixsavo.model.plots
{
	/// <summary>
	/// Like shear_moment_deflection_plots, plus the shear stress curve and the top and bottom
	/// bending stress curves.
	/// </summary>
	struct plots
	{
		public NumericVector
			X,
			Forces,
			ForcesX,
			ForcesX_positive,
			ForcesX_negative,
			Moments,
			Thetas,
			DeltasX,
			Deltas,
			shearStress,
			bendingStressTop,
			bendingStressBottom;
	}
	
	struct shear_moment_deflection_plots
	{
		public NumericVector
			X,
			Forces, // vertical forces
			ForcesX, // longitudinal forces
			ForcesX_positive, // copy of longitudinal forces with negative values removed
			ForcesX_negative, // copy of longitudinal forces with positive values removed
			Moments,
			Thetas,
			DeltasX,
			Deltas;
	}
}
