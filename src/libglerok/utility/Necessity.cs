namespace jalrofen.utility
{
	public static class Necessity
	{
		/// <summary>The value where it is needed (condition true), else none.</summary>
		public static T? necessaryIf<T>(this T value, bool? condition) where T : struct => condition == true ? value : null;
	}
}
