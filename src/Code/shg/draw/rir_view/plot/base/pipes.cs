/*
 * Holds plot rendering helpers: an arrow grid spacing constant and a routine that reshapes a
 * plot's min and max in place.
 */
using beamer.common.render;
using jalrofen.drawing;
using jalrofen.vectors;
using ixtaro.numerics;
using ixtaro.numerics.fftengines.arpack;
using ixtaro.numerics.fftengines.scalars;
using ixtaro.numerics.matrixbuilders.beamarcs;
using ixtaro.numerics.matrixbuilders.cantilever;
using ixtaro.numerics.solver;
using ixtaro.parallel;
using ixtaro.strings;
using ixtaro.units;
using ixtaro.units.measurements;
using ixsavo.view.beam;
using shg;
using shg.structuredtext_beamer;
using System.Diagnostics.CodeAnalysis;
using static ixtaro.units.unit_system;
using ixtaro.crosssection;
using LinearAlgebra;

namespace ixsavo.view.min.plot;

internal static class PlotRenderingHelper
{
/// <summary>
/// Arrow "endpoint grid line" spacing.
/// </summary>
const int ARROW_GRID_SIZE = 20;

/// <summary>
/// Any value within 0.01 of zero counts as zero. If both are zero nothing changes. If only one is
/// zero, it becomes the negation of the other, so min -5 with max 0.005 gives max 5.
/// </summary>
static void adjustMaxMinForPlot(ref NumericValue min, ref NumericValue max)
{
	var minNull = min.subtract(NumericValue.Zero).abs() < (decimal)0.01;
	var maxNull = max.subtract(NumericValue.Zero).abs() < (decimal)0.01;
	if (minNull && maxNull)
	{
		// nothing.
	}
	else if (maxNull)
	{
		max = min.neg();
	}
	else if (minNull)
	{
		min = max.neg();
	}
	else
	{
		// The ratio and the logarithm are both taken from the values before any swap. When |max|
		// is smaller than |min| the two are swapped. Max is then divided by the logarithm's order
		// when that order exceeds 1, or otherwise multiplied by the ratio.
		var adjust = max.mag() / min.mag();
		var magnitude = max.ln().mag().as_scalar();
		var invertMult = 1;
		if (max.mag() < min.mag())
		{
			var temp = min;
			min = max;
			max = temp;
			invertMult = -1;
		}

		if (magnitude is { order: > 1 })
		{
			max /= magnitude.Value.order;
		}
		else
		{
			max *= adjust;
		}
	}
}
}
