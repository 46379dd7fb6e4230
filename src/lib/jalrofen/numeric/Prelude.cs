/*
 * Declares an empty static class Prelude in this namespace.
 */
namespace jalrofen.numeric
{
	static class Prelude
	{
	}
}
