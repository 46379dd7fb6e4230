/*
 * A static class that declares no members.
 */
namespace jalrofen.authoring
{
	static class StringUtilities
	{
	}
}
