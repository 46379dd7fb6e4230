using ixtaro.numerics;

namespace ixsavo.model.limits
{
	/// <summary>
	/// The allowed stresses over the cross-section, drawn beside its stress profiles.
	/// </summary>
	internal struct limit_plot_vectors
	{
		public NumericVector StressMin;
		public NumericVector StressMax;
		public NumericVector DisplacementStressMin;
		public NumericVector DisplacementStressMax;
		public NumericVector FlexureStressMin;
		public NumericVector FlexureStressMax;
	}
}
