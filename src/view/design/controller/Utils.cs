/*
 * Holds an empty struct, monad_unit, nested in the static class Utils.
 */
namespace ixsavo.view.design.controller
{
	static class Utils
	{
		public struct monad_unit { }
	}
}
