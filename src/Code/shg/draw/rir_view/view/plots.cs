/*
 * Defines the per-layer plot model: the unit name, normalized X path, Y path and axis, the end
 * points, the arrow grid and its signs, the scales, the x range, the minimum y value and the
 * critical points.
 */
using jalrofen.drawing;
using jalrofen.vectors;
using ixtaro.numerics;
using ixtaro.units;
using ixsavo.view.beam;
using shg;

using beamer.common.render;
using ixtaro.crosssection;
using ixtaro.numerics.fftengines.arpack;
using ixtaro.numerics.matrixbuilders.cantilever;
using ixtaro.numerics.matrixbuilders.beamarcs;
using ixtaro.numerics.solver;
using ixtaro.strings;
using ixtaro.units.measurements;
using ixsavo.model.plots;
using ixtaro.material;

namespace ixsavo.view.min.plot;

internal struct plot_view_model
{
public string unitSemantic;
public Vector normalizedXPath;
public Vector normalizedYPath;
public Vector normalizedAxis;
public Vector plotXEndPoints;
public Vector arrowGridXNormalized;
public Vector arrowGridYNormalized;
public Bector arrowGridSign;
public double _xscale;
public double _yscale;

public double xMin;
public NumericValue ymin;
public double xMax;

public NumericVector[] autoCriticalPoints;
/// <summary>
/// Read from the material constants' unit system on every access; it is not stored in the struct.
/// </summary>
public unit_info internalUnits =>
	crosssectionalMaterialConstants.UnitSystem;
}
