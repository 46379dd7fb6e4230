namespace Extensions
{
	static class Prelude
	{
		/// <summary>The value, which the caller knows is there.</summary>
		public static T unsafeValue<T>(this T? value) where T : struct => value.Value;
	}
}
