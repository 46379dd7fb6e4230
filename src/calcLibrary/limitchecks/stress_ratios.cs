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
	}
}
