using ixtaro.numerics;

namespace ixsavo.model.plots
{
	internal struct internal_stress_vertical_plots
	{
		public plot_model crossSectionShearStressProfile;
		public plot_model crossSectionNormalStressProfile;
	}

	internal struct plot_model
	{
		public string unitSemantic;
		public NumericVector x;
		public NumericVector y;

		/// <summary>
		/// If true, the <see cref="x"/> and <see cref="y"/> values are
		/// path coordinates which should be drawn with straight lines
		/// between them instead of as scatter points.
		/// </summary>
		public bool isPath;
	}
}
