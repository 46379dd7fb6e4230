/*
 * A static class that declares no members.
 */
namespace beamer.common
{
	static class InCompleteCases
	{
	}
}
