using ixtaro.numerics;

namespace ixsavo.model.plots
{
	internal struct internal_stress_vertical_plots
	{
		public plot_model crossSectionShearStressProfile;
		public plot_model crossSectionNormalStressProfile;
		/// <summary>
		/// These are read-only aliases of the two profiles above. Any change must go to the fields
		/// themselves.
		/// </summary>
		public plot_model size_tangential => crossSectionShearStressProfile;
		public plot_model size_biaxial => crossSectionNormalStressProfile;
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

		/// <summary>The points as drawn: the x and y coordinates.</summary>
		public (double[] xPath, double[] yPath) data => (values(x), values(y));
		/// <summary>The smallest and largest y, and the span between them.</summary>
		public double min => data.yPath.Length == 0 ? 0 : System.Linq.Enumerable.Min(data.yPath);
		public double max => data.yPath.Length == 0 ? 0 : System.Linq.Enumerable.Max(data.yPath);
		/// <summary>
		/// For example, y of −2, 1 and 5 gives min −2, max 5 and span 7. No points gives 0 for all
		/// three.
		/// </summary>
		public double span => max - min;

		/// <summary>
		/// A null vector gives an empty array, which min and max then report as 0.
		/// </summary>
		static double[] values(NumericVector v)
		{
			var a = new double[v?.Count ?? 0];
			for (var i = 0; i < a.Length; i++) a[i] = v[i].value;
			return a;
		}
	}
}
