/*
 * Declares an empty static class BasicMath in this namespace.
 */
namespace jalrofen.util
{
	static class BasicMath
	{
	}
}
