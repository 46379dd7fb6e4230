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
		/// <summary>The largest stresses along the beam at the top fibre, the centroid and the bottom fibre (Pa): tension
		/// (positive) and compression (negative), shear and torsion (magnitudes).</summary>
		public double maximum_top_tension, maximum_top_compression, maximum_center_tension, maximum_center_compression, maximum_bottom_tension, maximum_bottom_compression;
		public double maximum_top_shear, maximum_top_torsion, maximum_center_shear, maximum_center_torsion, maximum_bottom_shear, maximum_bottom_torsion;
		/// <summary>The largest normal (horizontal) and shear (vertical) stresses against their allowed ones: the ratio, the stress and the allowed (Pa).</summary>
		public internal_stress_extreme? max_internal_stress_horizontal, max_internal_stress_vertical;
	}

	internal struct internal_stress_extreme
	{
		public ixsavo.val.measure value;
		public ixsavo.model.calculation.pointer_value demand, capacity;
	}
}
