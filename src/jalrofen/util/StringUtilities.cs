/*
 * A static class that declares no members.
 */
namespace jalrofen.util
{
	static class StringUtilities
	{
	}
}
