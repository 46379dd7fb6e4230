/*
 * none returns the default option, whose hasValue is false.
 */
namespace limit.checks.engine
{
	static class Prelude
	{
		/// <summary>A missing value.</summary>
		public static jalrofen.numeric.nested.option<T> none<T>() => default;
	}
}
