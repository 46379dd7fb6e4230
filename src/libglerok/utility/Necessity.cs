namespace jalrofen.utility
{
	public static class Necessity
	{
		/// <summary>The value where it is needed (condition true), else none.</summary>
		public static T? necessaryIf<T>(this T value, bool? condition) where T : struct => condition == true ? value : null;
		/// <summary>What f makes of the value where there is one, else none.</summary>
		public static R maybe<T, R>(this T? value, System.Func<T, R> f) where T : struct where R : class => value.HasValue ? f(value.Value) : null;
	}
}
