/*
 * Some wraps a value in a nested option through that option's constructor.
 */
namespace jalrofen
{
	static class Prelude
	{
		public static jalrofen.numeric.nested.option<T> Some<T>(T value) => new jalrofen.numeric.nested.option<T>(value);
	}
}
