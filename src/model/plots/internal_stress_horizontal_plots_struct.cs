/*
 * Holds three stress vectors along the beam: longitudinal shear, and bending stress at the top and
 * at the bottom.
 */
using ixtaro.numerics;

namespace ixsavo.model.plots
{
	internal struct internal_stress_horizontal_plots
	{
		public NumericVector longitudinalShearStress;
		public NumericVector longitudinalBendingStressTop;
		public NumericVector longitudinalBendingStressBottom;
	}
}
