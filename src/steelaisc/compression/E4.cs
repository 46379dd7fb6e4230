namespace ixsavo.steelaisc.compression;

/// <summary>
/// Where the section gives no shear modulus, G = E/2.6 is taken (E 260 gives G 100).
/// </summary>
static class E4
{
	/// <summary>
	/// E4 elastic torsional buckling stress of a doubly symmetric member: Fe = (π²E Cw/Lcz² + G J)/(Ix + Iy); none for
	/// other members.
	/// </summary>
	public static double? elasticBuckling(ixsavo.model.calculation.section_properties s, double Lcz) =>
		s.symmetry == beamer.model.shape.symmetry.@double && s.warping_constant_C_w is { } Cw && s.torsional_constant_J is { } J
			? (System.Math.PI * System.Math.PI * s.elastic_modulus_E * Cw / (Lcz * Lcz) + (s.shear_modulus_G ?? s.elastic_modulus_E / 2.6) * J) / (s.inertia_Ix + s.inertia_Iy)
			: null;
}

record effective_length
{
	public double L_cx { get; init; }
	public double L_cy { get; init; }
	/// <summary>
	/// The torsional length that elasticBuckling takes as Lcz.
	/// </summary>
	public double L_cz { get; init; }
}
