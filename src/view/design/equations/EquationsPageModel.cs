/*
 * Holds the equations page's x and u ranges, each as two strings.
 */
using ixtaro.numerics;

namespace ixsavo.view.design.equations
{
	struct equations_page_model
	{
		public struct RangeStrings
		{
			public string leftValueString, rangeString;
		}
		public RangeStrings xRange, uRange;
	}
}
