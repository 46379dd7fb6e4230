/*
 * Declares an empty static class Utils in this namespace.
 */
namespace limit.checks.engine.report
{
	static class Utils
	{
	}
}
