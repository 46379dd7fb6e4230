using jalrofen.vectors;

namespace ixsavo.model.solver
{
	/// <summary>
	/// Scalar displacement values, plus the bending curve with its min and max aggregations.
	/// </summary>
	struct displacement_results
	{
		public double leftDisplacementValue;
		public double rightDisplacementValue;
		public double minDisplacementValue;
		public double maxDisplacementValue;

		/// <summary>
		/// Curve of net bending deflected shape, with
		/// minimum and maximum aggregations.
		/// </summary>
		public Vector.VectorAggregation bendingCurveMinMax;
	}
}
