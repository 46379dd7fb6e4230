/*
 * Declares two empty static classes named Results, one in beamer.common and one global.
 */
namespace beamer.common
{
	static class Results
	{
	}
}

static class Results
{
}
