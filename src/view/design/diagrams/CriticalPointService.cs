/*
 * Finds x positions where a curve crosses an aggregation level, by linear interpolation between
 * two points. The points come from indexing x and y by their difference from that level. One
 * helper uses the first two kept points and the other the last two. Each crossing found is
 * appended to the caller's list, and inputs with fewer than two points add nothing.
 */
using System.Collections.Generic;
using ixtaro.numerics;

namespace ixsavo.view.min.plot;

internal partial class CriticalPointService
{
	private void _addLeftAbsoluteOptimum(
		List<NumericVector> ret,
		NumericVector x,
		NumericVector y,
		NumericVector yAggregation
		)
	{
		if (x.length < 2)
			return;

		var yValDiff = y.subtract(yAggregation);

		NumericVector filteredXPoints = x[yValDiff];
		NumericVector filteredYPoints = y[yValDiff];

		if (filteredXPoints.length < 2)
			return;
		var x1 = filteredXPoints[0];
		var x2 = filteredXPoints[1];
		var y1 = filteredYPoints[0].subtract(yAggregation);
		var y2 = filteredYPoints[1].subtract(yAggregation);

		// A crossing is added only when the two offsets differ and one is non-negative while the
		// other is negative.
		if (y1 != y2
		    && (y1 >= 0 && y2 < 0
		        || y1 < 0 && y2 >= 0))

		{
			// For example, x1=0, x2=2, y1=1 and y2=-3 give 0 + 2·1/4 = 0.5.
			ret.Add(x1 + (x2 - x1) * y1.abs() / (y1 - y2).abs());
		}
	}
	private void _addRightAbsoluteOptimum(
		List<NumericVector> ret,
		NumericVector x,
		NumericVector y,
		NumericVector yAggregation
		)
	{
		if (x.length < 2)
			return;

		var yValDiff = y.subtract(yAggregation);
		var filteredXPoints = x[yValDiff];
		var filteredYPoints = y[yValDiff];
		if (filteredXPoints.length < 2)
			return;
		var getUnitForBooleanComparisons = filteredXPoints[^2];
		var getBooleanUnit = filteredXPoints[^1];

		var x1 = _getValueComparison(filteredYPoints[^2], yAggregation);

		// When the second-to-last point sits exactly on the aggregation level, nothing is added.
		// Otherwise the same interpolation runs between the last two kept points.
		if (x1.isEqualTo)
			return;
		else
			ret.Add(getUnitForBooleanComparisons + (getBooleanUnit - getUnitForBooleanComparisons) * (filteredYPoints[^2].subtract(yAggregation).abs()) * (filteredYPoints[^2].subtract(filteredYPoints[^1])).abs().pow(-1));

	}

	private struct ValueComparison
	{
		public bool isLessThan;
		public bool isEqualTo;
		public bool isMoreThan;
	}
}
