namespace ixsavo.limitchecks
{
	/// <summary>
	/// The largest ratios of stress to its limit over the cross-section.
	/// </summary>
	internal struct stress_ratios
	{
		public double Max;
		public double FlexuralMax;
		public double DisplacementMax;
		/// <summary>The ratios of the largest stresses at the top fibre, the centroid and the bottom fibre to their limits.</summary>
		public double maximum_top_tension, maximum_top_compression, maximum_center_tension, maximum_center_compression, maximum_bottom_tension, maximum_bottom_compression;
		public double maximum_top_shear, maximum_top_torsion, maximum_center_shear, maximum_center_torsion, maximum_bottom_shear, maximum_bottom_torsion;
	}
}
