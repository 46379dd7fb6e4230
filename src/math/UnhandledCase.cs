namespace jalrofen.utils
{
	/// <summary>A value a switch has no case for: it is reported (the caller goes on without it).</summary>
	static class UnhandledCase
	{
		public static void f(object value) => System.Diagnostics.Debug.WriteLine($"Unhandled case: {value}");
	}
}
