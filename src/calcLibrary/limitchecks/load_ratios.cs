namespace ixsavo.limitchecks
{
	/// <summary>
	/// The largest ratios of the internal forces and the deflection to their limits (none where a limit does not apply).
	/// </summary>
	internal struct load_ratios
	{
		public double? Flexure;
		public double? Shear;
		public double? Tension;
		public double? Compression;
		public double? Deflection;
	}
}
