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
internal abstract class VerticalPlotHelper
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
	// The three group slots are each set from their own input, independently of the others.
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

/// <summary>
/// Section length is 8 divided by the model length, minus 0.0001. The model length is the curve's
/// point count, at least 1: four points give 8/4 − 0.0001 = 1.9999 per section.
/// </summary>
internal void _paint(IGraphics g, rectangle _frame)
{
	// slightly reduce length for proper render.
	var length = ((8.0m)/fem_model.total_length.as_scalar())-
	                0.0001m;
	// display wall start on left
	int shift = 0;
	// display wall ending on right
	if(ConsoleApp.activePageName == diagram_keys.axial_force_diagram ||
		ConsoleApp.activePageName == diagram_keys.axial_displacement_diagram)
	{
		
		// wall_nodes gives 1 for any key ending in wall_top, so both branches give a shift of 0.
		shift = fem_model.nodes[
$"{member_keys.wall},{member_keys.wall_top}"]-1; // node not available in diagram
	}else
	{
		shift = 1- fem_model.nodes[
	$"{member_keys.wall},{member_keys.wall_top}"]; // node not available in diagram
	}

	// One wall section per forceScale step, starting at 1; a forceScale below 1 draws no wall.
	for (int n = 1; n <= DisplayProfile.forceScale; ++n)
	{
		// rendering an elastic wall, that contracts with tension and
		//   extends with compressive forces.
		var contraction =group.plotLine.normalizedData[0] * 0.075m*(n-1); // 0.075 fixed value
		//   wall is rendered in 8 sections for fitting walls of 5 meters in length perfectly with no
		//   extra gaps left out.
			
		rectangle wallFace = new rectangle(0 + ((n-1) * contraction), (n*length)+length*shift, 00-contraction-0.04m, length+0.04m);
		
		// Only the four named diagram pages get the wall: fill first, then the outline on top of
		// it.
		g.guard(() =>
		{
			// draw elastic wall shape for 3 main plots, 
			//   avoid drawing wall for elastic curve, which already
			//   communicates these features with its own visual language.
			if(ConsoleApp.activePageName == diagram_keys.axial_displacement_diagram ||
			   ConsoleApp.activePageName == diagram_keys.axial_force_diagram ||
			   ConsoleApp.activePageName == diagram_keys.bottom_bending_stress_diagram ||
			   ConsoleApp.activePageName == diagram_keys.top_bending_stress_diagram)
				g.fill(wallFace, Brushes.GhostWhite);

			// sse comment above
			if(ConsoleApp.activePageName == diagram_keys.axial_displacement_diagram ||
			   ConsoleApp.activePageName == diagram_keys.axial_force_diagram ||
			   ConsoleApp.activePageName == diagram_keys.bottom_bending_stress_diagram 
			  || ConsoleApp.activePageName == diagram_keys.top_bending_stress_diagram
			  )
				g.draw(wallFace, group.defaultLineSettings.linePen);

			
		});
	}
	
}

/// <summary>The model the plot's wall is drawn for: as long as its curve has points (one at least), its nodes numbered from its top.</summary>
protected wall_model fem_model => new wall_model(Math.Max(1, group.plotLine.data.data.yPath.Length));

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
	// A curve that is not available is passed on as null.
	NumericVector shown(stress_curve c) => c.available ? c.plot : null;
	group.plots = new { displacement = shown(displacement), flexural = shown(flexural), stress = shown(stress) };
	// The limits always come from the stress curve, even when it is not available.
	group.limitPlots = new { stress.min, stress.max };
	// All ratios are dropped when the check is not available.
	group.stressChecks = check.available ? new { displacementRatio = displacement.ratio, flexuralRatio = flexural.ratio, stressRatio = stress.ratio } : null;
}
#endregion
}

/// <summary>A wall's model: its length, and its nodes by member and end (the top's is the first).</summary>
internal class wall_model
{
	/// <summary>
	/// Length is kept as given; the node map does not depend on it.
	/// </summary>
	public wall_model(decimal length) { total_length = new model_length(length); }

	public readonly model_length total_length;
	public readonly wall_nodes nodes = new wall_nodes();
}

/// <summary>The wall's nodes by "member,end": its top's is 1, its bottom's 2.</summary>
internal class wall_nodes
{
	/// <summary>
	/// Any key ending in wall_top maps to node 1; every other key maps to 2.
	/// </summary>
	public int this[string memberEnd] => memberEnd.EndsWith(member_keys.wall_top) ? 1 : 2;
}

internal readonly struct model_length
{
	readonly decimal value;
	public model_length(decimal value) { this.value = value; }
	public decimal as_scalar() => value;
}

