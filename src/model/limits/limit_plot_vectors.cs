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
		/// <summary>The allowed stresses at the top fibre, the centroid and the bottom fibre (Pa, signed as the stresses).</summary>
		public double maximum_top_tension, maximum_top_compression, maximum_center_tension, maximum_center_compression, maximum_bottom_tension, maximum_bottom_compression;
		public double maximum_top_shear, maximum_top_torsion, maximum_center_shear, maximum_center_torsion, maximum_bottom_shear, maximum_bottom_torsion;
	}
}
