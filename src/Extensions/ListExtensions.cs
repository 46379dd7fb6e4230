/*
 * Declares a static class with no members.
 */
namespace Extensions
{
	static class ListExtensions
	{
	}
}
