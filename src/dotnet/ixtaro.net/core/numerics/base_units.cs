namespace ixtaro.numerics
{
	/// <summary>The base units of each kind of measure.</summary>
	internal static class base_units
	{
		public static class angle_units
		{
			public static unit_info degree => AngleUnits.Degree.key;
		}
	}
}
