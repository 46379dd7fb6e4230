using beamer.common.render;
using jalrofen.config;
using jalrofen.drawing;
using ixtaro.common;
using ixtaro.drawing.structuredtext;
using ixtaro.numerics;
using ixtaro.strings;
using ixtaro.units;
using ixtaro.units.measurements;
using ixsavo.config;
using ixsavo.service.units;
using ixsavo.view.beam;
using ixsavo.view.design.diagrams;
using shg;
using shg.structuredtext_beamer;
using ixtaro.app;
using ixsavo.view.min.plot;
using System;
using System.Linq;
using jalrofen.app;
using ixsavo.model.plots;
using ixsavo.model.limits;
using ixsavo.limitchecks;
using jalrofen.utility;
using stress_curve = (ixtaro.numerics.NumericVector plot, double storedMax, ixtaro.numerics.NumericVector min, ixtaro.numerics.NumericVector max, double ratio, bool available, bool showMinimumAboveTick, double scale);

namespace ixsavo.view.min.plot;

/// <summary>
/// A plot over the section's depth (VerticalPlotView): its curves from the top fibre down, their limits, the ratio of
/// the largest stress to its limit, and a shaded band of stresses. This one plots the section's bending, shear and
/// combined stress profiles; the shear and bending stress helpers plot the largest stresses at the top, centre and bottom.
/// </summary>
internal class VerticalPlotHelper
{
protected  PlotViewGroupHelper group = new PlotViewGroupHelper();
#region design
#region 		style
public void style()
{
}
#endregion
#endregion
/// <summary>Takes the section's stress results: here its bending, shear and combined stress profiles, the combined
/// stress's limits, and the ratios of the largest stresses to their limits.</summary>
public virtual void handleModelUpdate(
	max_internal_stress_vertical_plots? v,
	limit_plot_vectors? limitPlots,
	stress_ratios? stressChecks,
	LightweightUserUnitsFacade userUnits,
	number_display_formatting notation)
{
	group.plots = v.maybe(it => new { it.FlexuralStress, it.DisplacementStress, it.Stress });
	group.limitPlots = limitPlots.maybe(it => new { it.StressMin, it.StressMax });
	group.stressChecks = stressChecks.maybe(it => new { it.FlexuralMax, it.DisplacementMax, it.Max });
}

/// <summary>The band of stresses shaded behind the curves: its limits, the shade's opacity (percent) and colour.</summary>
public class ShadeParams
{
	public (float max, float min) Limits;
	public float ShadingAlpha;
	public color ShadingColor;
}

ShadeParams shading;

/// <summary>Shades the band (none: no band); the stand-in draws it at once, without animation.</summary>
public void setupSafeAreaShading(bool animated, ShadeParams shade) => shading = shade;

/// <summary>The colour the curves are drawn in.</summary>
public color beamColor => group.defaultLineSettings.linePen.stroke;

/// <summary>Paints the plot over the whole surface.</summary>
public IGraphics graphics { set => _paint(value, new rectangle(value.size)); }

/// <summary>The curves of a plot's values over the depth, top to bottom: each vector is one; numbers come in rows (top,
/// centre, bottom), a curve for each column.</summary>
static double[][] series(object values)
{
	var all = values?.GetType().GetProperties().Select(p => p.GetValue(values)).ToArray() ?? [];
	var numbers = all.OfType<double>().ToArray();
	var columns = numbers.Length / 3;
	return all.OfType<NumericVector>().Select(v => Enumerable.Range(0, v.Count).Select(i => v[i].value).ToArray())
		.Concat(Enumerable.Range(0, columns).Select(c => new[] { numbers[c], numbers[columns + c], numbers[2 * columns + c] }))
		.Where(c => c.Length > 1).ToArray();
}

/// <summary>
/// Paints the section's face, the shaded band, the zero-stress axis, the curves and their limits (stress across, depth
/// down), and the largest ratio of a stress to its limit.
/// </summary>
internal void _paint(IGraphics g, rectangle _frame)
{
	var curves = series(group.plots);
	var limits = series(group.limitPlots);
	var ratio = series(group.stressChecks).SelectMany(c => c).Where(double.IsFinite).DefaultIfEmpty(double.NaN).Max();
	var values = curves.Concat(limits).SelectMany(c => c).Concat(shading is { } band ? new double[] { band.Limits.max, band.Limits.min } : []).Where(double.IsFinite).Append(0).ToArray();
	var (lo, hi) = (values.Min(), values.Max());
	double xAt(double stress) => _frame.x + (stress - lo) / Math.Max(hi - lo, 1e-12) * _frame.width;
	path line(double[] c, Pen pen)
	{
		var p = new path { Pen = pen };
		p.add(c.Select((stress, i) => new pathpoint(new point(xAt(double.IsFinite(stress) ? stress : 0), _frame.y + i * _frame.height / (c.Length - 1)), i == 0 ? segment.Move : segment.Line)).ToArray());
		return p;
	}
	// the section's face, from its top fibre down to its bottom fibre
	rectangle wallFace = _frame;

	g.guard(() =>
	{
		g.fill(wallFace, Brushes.GhostWhite);
		if (shading is { } s)
			g.fill(new rectangle(xAt(Math.Min(s.Limits.min, s.Limits.max)), _frame.y, Math.Abs(xAt(s.Limits.max) - xAt(s.Limits.min)), _frame.height), s.ShadingColor.withAlpha(s.ShadingAlpha / 100));
		g.draw(wallFace, group.defaultLineSettings.linePen);
		g.drawLine(new point(xAt(0), _frame.y), new point(xAt(0), _frame.bottom), 1, group.defaultLineSettings.axisPen.stroke);
		foreach (var c in curves) g.draw(line(c, group.defaultLineSettings.linePen));
		foreach (var c in limits) g.draw(line(c, new SolidPen(color.red, 1)));
		if (double.IsFinite(ratio))
			g.drawText($"{ratio * 100:0} %", group.defaultLineSettings.font.labelFont, group.defaultLineSettings.textBrush, new point(_frame.x + 4, _frame.y + 16));
	});
}

#region the view's calls (VerticalPlotView)
/// <summary>The axes the view's curves are plotted in: stress across, depth down.</summary>
public PlotViewGroupHelper coordinateSystem => group;

/// <summary>The one stress curve shown (none: no curves).</summary>
public NumericVector visibleStressPlots { set => group.plots = value == null ? null : new { value }; }

/// <summary>The shades the curves are given (ColdShadePlotViewHelper).</summary>
public color[] visibleStressPlotCustomColors { set => group.customColors = value; }

/// <summary>No limits to show: they start empty (the label stands for their value).</summary>
public void initForLimitPlotMax(string defaultLabelTitle) => group.limitPlots = null;

/// <summary>No stresses to show: the curves and ratios start empty.</summary>
public void initForModelPlot(string defaultLabelTitle) => (group.plots, group.stressChecks) = (null, null);

/// <summary>Takes the view's curves (displacement, flexural and combined stress), each shown when available, the
/// combined stress's limits, and their ratios to their limits.</summary>
public void handleModelUpdate(plot_mode mode, ixsavo.view.min.units.UserUnitsBinding units, Func<object, string> defaultLabelTitle, string key, NumericVector plot, double min, double max,
	PlotViewGroupHelper xform, LightweightUserUnitsFacade userUnits, number_display_formatting notation, (double ratio, bool available) check,
	stress_curve displacement, stress_curve flexural, stress_curve stress)
{
	NumericVector shown(stress_curve c) => c.available ? c.plot : null;
	group.plots = new { displacement = shown(displacement), flexural = shown(flexural), stress = shown(stress) };
	group.limitPlots = new { stress.min, stress.max };
	group.stressChecks = check.available ? new { displacementRatio = displacement.ratio, flexuralRatio = flexural.ratio, stressRatio = stress.ratio } : null;
}
#endregion
}
