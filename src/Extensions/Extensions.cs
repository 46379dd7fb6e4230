/*
 * Extension methods that map a nullable struct into an option and read an option back with a
 * fallback.
 */
namespace Extensions
{
	static class Extensions
	{
		public static jalrofen.numeric.nested.option<R> Select<T, R>(this T? value, System.Func<T, R> f) where T : struct =>
			value is T v ? new jalrofen.numeric.nested.option<R>(f(v)) : default;
		/// <summary>The option's value where it has one (the option itself).</summary>
		public static jalrofen.numeric.nested.option<T> WhenSome<T>(this jalrofen.numeric.nested.option<T> o) => o;
		/// <summary>
		/// An option without a value gives back otherwise.
		/// </summary>
		public static T ValueOrDefault<T>(this jalrofen.numeric.nested.option<T> o, T otherwise) => o.hasValue ? o.value : otherwise;
	}
}
