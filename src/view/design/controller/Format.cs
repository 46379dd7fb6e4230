/*
 * Declares an empty static class, Format, in the controller namespace.
 */
namespace ixsavo.view.design.controller
{
	static class Format
	{
	}
}
