using ixtaro.numerics;

namespace ixsavo.model.plots
{
	/// <summary>
	/// The stress profiles over the cross-section where the stresses along the beam are largest.
	/// </summary>
	internal struct max_internal_stress_vertical_plots
	{
		public NumericVector Stress;
		public NumericVector DisplacementStress;
		public NumericVector FlexuralStress;
		public double MaxStress;
		public double MaxDisplacementStress;
		public double MaxFlexuralStress;
		public (double Min, double Max) Max;
	}
}
