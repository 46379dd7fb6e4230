/*
 * Groups the plot views that make up one diagram: fill, main line, a second line, positive and
 * negative limits, and two pairs of excess layers. Property setters write straight into those
 * views' settings. style sets the default colours and widths. receiveProps picks which views serve
 * as dynamic layers, from the diagram's magnitude pairs and dynamic plots. It then sets captions
 * and fill colours, gives the fill and both lines the nominal data, and decides which layers are
 * hidden.
 */
using beamer.common.render;
using jalrofen.app;
using jalrofen.config;
using jalrofen.drawing;
using jalrofen.vectors;
using ixtaro.numerics;
using ixtaro.units;
using ixtaro.units.measurements;
using ixsavo.config;
using ixsavo.service;
using ixsavo.service.units;
using ixsavo.view.design.diagrams;
using ixsavo.view.design.labels;
using ixsavo.view.design.structure;
using shg;

using static ixtaro.drawing.structuredtext.Constructor;

using ixtaro.interval;
using ixtaro.drawing.structuredtext;
using System.Linq;
using ixsavo.model.plots;
using static ixtaro.app.app;
using ixtaro.crosssection;

namespace ixsavo.view.min.plot;

internal partial class PlotViewGroupHelper
{

#region construction
readonly PlotView plotFill;
public readonly PlotView plotLine;
public readonly PlotView plot2;
readonly PlotView limitPos;
readonly PlotView limitNeg;
readonly PlotView excessPos;
readonly PlotView excessNeg;
readonly PlotView excessPos2;
readonly PlotView excessNeg2;

/// <summary>
/// Set only by receiveProps. Every branch assigns all four, and the loads diagram then replaces the
/// line array.
/// </summary>
PlotView[] dynamicPlotsFill;
PlotView[] dynamicPlotsExcessPos;
PlotView[] dynamicPlotsExcessNeg;
PlotView[] dynamicPlotsLine;
#endregion
#region style
color basePlotFillColorValue = HTMLColors.Blue;
public string subcaption { set => plotLine.settings.subcaption=value;}
/// <summary>
/// Replaces the fill pen with a width-1 pen of the given colour.
/// </summary>
color basePlotFillColor {set => plotFill.settings.linePen = new SolidPen(value, 1);}
double fillIntensity;
/// <summary>
/// A grey from the table, mixed with the base fill colour by fillIntensity.
/// </summary>
color plotFillColor => ColorTables.Grays.mix(basePlotFillColorValue, fillIntensity);
color excessColorBaseValue = HTMLColors.Black;


color plotLineColorValue = HTMLColors.Blue;
/// <summary>
/// Swaps only the colour, keeping the current line width.
/// </summary>
color plotLineColor {set => plotLine.settings.linePen = new SolidPen(value, plotLine.settings.linePen.width);}

color multiPlotLineColorValue = HTMLColors.Blue;
color multiPlotLineColor { set { plot2.settings.linePen = new SolidPen(value, plot2.settings.linePen.width); } }

double outlineThicknessValue = 1;
/// <summary>
/// Applies the width to both limit layers, keeping each one's stroke colour.
/// </summary>
double outlineThickness {set {
	limitPos.settings.linePen = new SolidPen(limitPos.settings.linePen.stroke,value);
	limitNeg.settings.linePen = new SolidPen(limitNeg.settings.linePen.stroke,value);
}}
#endregion
#region excessColor
/// <summary>
/// Recolours all four excess layers, keeping each one's width.
/// </summary>
public color excessColorBase {set{
	excessPos.settings.linePen = new SolidPen(value, excessPos.settings.linePen.width);
	excessNeg.settings.linePen = new SolidPen(value, excessNeg.settings.linePen.width);
	excessPos2.settings.linePen = new SolidPen(value, excessPos2.settings.linePen.width);
	excessNeg2.settings.linePen = new SolidPen(value, excessNeg2.settings.linePen.width);

}}
color excessColor => this.plotFill.settings.
	linePen.
	stroke.
	nameScheme(HTMLColors.Blue);
#endregion
#region receiveProps
/// <summary>
/// A fresh copy of the fill settings on each read, with texture off and a pen in the line colour at
/// the main line's current width.
/// </summary>
public PlotSettings defaultLineSettings => plotFill.settings with
{
	lineFillTextureEnabled = false,
	linePen = new SolidPen(plotLineColorValue, plotLine.settings.linePen.width)
};
#region style

/// <summary>
/// The main line's settings are replaced wholesale by the fill copy after the subcaption is set.
/// The line's subcaption and pen therefore come from that copy until plotLineColor sets the blue
/// pen.
/// </summary>
public void style()
{
	subcaption = "";
	basePlotFillColor = HTMLColors.White;
	fillIntensity = 0.75;
	plotLine.settings = defaultLineSettings;
	outlineThickness = 1.0m.millimeters();
	plotLineColor = HTMLColors.Blue;
	multiPlotLineColor = new ANSIColor(49, 130, 206, 127);
	excessColorBase = ANSIColor.RGB(-60, 0, 110);
}
#endregion
#region get props
/// <summary>
/// Receive properties from the diagram.
/// </summary>
public void receiveProps(
	LightweightUserUnitsFacade userUnits,
	number_display_formatting notation,
	diagram_props props,
	bool symmetricPlots = false,
	bool allowLimitLinesForEmptyBeams = true,
	bool enableLimitLabels = true
)
{
	// Options are rebuilt on every call and hold no axis inversion or absolute value.
	options = new plot_view_options { userUnits = userUnits, notation = notation };
	// The fill and excess colours start from the current pens, and the branches below may replace
	// them.
	var _dynamicPlotFillColor = plotFill.settings.linePen.stroke;
	bool displayLimits = false;
	var _dynamicPlotExcessColor = excessPos.settings.linePen.stroke;
	jalrofen.drawing.color _multiPlotLineColor =
		new ANSIColor(49,130,206,127);

		// duplicating the plot for a load with 2 different magnitudes
		if (props.diagram_magnitude_pairs.Length > 0 && props.diagram_magnitude_pairs[0].Length == 2)
		{
			// Only the first pair is used. LINQ First throws when no dynamic plot matches both
			// keys.
			ixtaro.strings.deflection_loads diagram_magnitude_key = props.diagram_magnitude_pairs[0][0];
			ixtaro.strings.deflection_loads magnitude_magnitude_key = props.diagram_magnitude_pairs[0][1];
			triple<ixsavo.model.plots.plot_model, ixsavo.model.plots.plot_model, ixsavo.model.plots.plot_model> dynamicPlot =
				props.dynamicPlots.
				Where(dp => dp.diagram_key == diagram_magnitude_key).
				Where(dp=> dp.magnitude_key == magnitude_magnitude_key).
				First();

			dynamicPlotsFill = [plotFill];
			dynamicPlotsExcessPos = [excessPos];
			dynamicPlotsExcessNeg = [excessNeg];

			// When the matched plot's second model has an empty X path, the main line is used
			// alone. Otherwise plot2 becomes the line, limits follow allowLimitLinesForEmptyBeams,
			// and fill and excess turn grey: a table grey for symmetric plots, Gainsboro
			// otherwise.
			if (dynamicPlot.second.data.xPath.Length == 0)
				dynamicPlotsLine = [plotLine];
			else
			{
				dynamicPlotsLine = [plot2];
				displayLimits = allowLimitLinesForEmptyBeams;
				_dynamicPlotFillColor = symmetricPlots
					? ColorTables.Grays[0.8]
					: HTMLColors.Gainsboro;
				_dynamicPlotExcessColor = _dynamicPlotFillColor;
			}
		}

		// plotting multiple plots for a load with more than 2 different magnintudes
		// or plotting a plot with moving oscillation
		else if(props.dynamicPlots.Length > 0)
		{
			// black eplot for varing critical value
			_dynamicPlotFillColor = HTMLColors.Black;

			// With dynamic plots but no pair, the fill is black and limits are off.
			plotFill.settings = plotFill.settings with {  enableLabels = enableLimitLabels };

			displayLimits = false;


			dynamicPlotsFill = props.dynamicPlots.Select(dynamicPlotPair =>
			{
							// Each dynamic plot gets its own view with zeroes off. Labels are
							// enabled only when the plot has a label, and the label becomes the
							// subcaption.
							var plot = ixsavo.model.plotters.diagram_plotters.getPlot(
										userUnits, notation, dynamicPlotPair.data);
							PlotView plotView = new PlotView(plot);
							// rendering the negative/positive oscillation label traces
							plotView.settings = plotView.settings with {

								enableZeroes = false,
													enableLabels = dynamicPlotPair.label is not null,

								subcaption = dynamicPlotPair.label  ?? "",
								fillColor = _dynamicPlotFillColor
							};
							return plotView;
			}).ToArray();

			// Both excess arrays share the fill array, so the same views serve all three roles.
			dynamicPlotsExcessPos = dynamicPlotsFill;
			dynamicPlotsExcessNeg = dynamicPlotsFill;
			dynamicPlotsLine = [plotLine];
		}

		// default plotting for regular load(with one nominal magnitude)
		else
		{
			dynamicPlotsFill = [plotFill];
			dynamicPlotsLine = [plotLine];
			dynamicPlotsExcessNeg = [excessNeg];
			dynamicPlotsExcessPos = [excessPos];
		}

		var dynamicLayers = props.dynamicPlots.Select(dynamicPlotPair =>
		{
			return dynamicPlotPair.data;
		}).ToArray();

		// With no dynamic plots the nominal data stands alone.
		if (dynamicLayers.Length == 0)
		{
			dynamicLayers = [props.nominalData];
		}

	// display load's magnitude as curve.
	if (props.diagram_data_key ==
		diagram_keys.loads_diagram)
	{
		// this diagram has no limits,
		// excesses, or caption
		displayLimits = false;

		// include fill area for load magnitude.
		plotFill.settings = plotFill.settings with
		{
			lineFillTextureEnabled = false,
			linePen = plotFill.settings.linePen with
			{
				stroke = _dynamicPlotFillColor
			}
		};

		// load magnitude curve is plotted to the
		// "multi" plot view, two curves may be
		// plotted simultaneously
		var dynamicPlots = props.dynamicPlots.Select(x =>
		{
			// In the loads diagram each dynamic plot becomes a view in the multi-line colour at
			// plot2's width, and these views replace the line layers.
			var plot = ixsavo.model.plotters.diagram_plotters.getPlot(
				userUnits, notation, x.data);
			PlotView plotView1 = new PlotView(plot);
			plotView1.settings =
				plotView1.settings with
			{
				linePen = new SolidPen(_multiPlotLineColor, plot2.settings.linePen.width),

			};
			return plotView1;
		}).ToArray();
		dynamicPlotsLine = dynamicPlots;
	}

	// apply user-customizable settings for appearance
	plotFill.settings = plotFill.settings with
	{
		caption = "",
		subcaption = "",
		fillColor = _dynamicPlotFillColor,
		enableZeroes = enableLimitLabels,
		enableLabels = enableLimitLabels
	};

	// With dynamic plots, the main line takes the first one's label, or "" when it has none, and
	// plot2's subcaption is cleared. Without them, plot2 copies the main line's unchanged
	// subcaption.
	plotLine.settings = plotLine.settings with
	{
		subcaption = props.dynamicPlots.Length==0 ? plotLine.settings.subcaption : props.dynamicPlots[0].label ?? ""
	};

	plot2.settings = plot2.settings with {
		subcaption = props.dynamicPlots.Length == 0 ? plotLine.settings.subcaption : "",
		};
	// apply proper new diagram data
	plotFill.data = props.nominalData;
	// The fill and both lines share the nominal data. The dynamic layers carry the per-magnitude
	// data.
	plotLine.data = props.nominalData;
	plot2.data = props.nominalData;


	// apply toggles for plotting data and assign plot entity to each plot layer
	plotFill.isHidden = false;
	plotFill.dynamicPlots = dynamicPlotsFill;

	plotLine.isHidden = false;
	plotLine.dynamicPlots = dynamicPlotsLine;

	plot2.isHidden = false;
	// plot2 and the main line receive the same array instance.
	plot2.dynamicPlots = dynamicPlotsLine;

	// Limit layers need both their own zero toggle and displayLimits, so the loads diagram always
	// hides them. Excess layers depend only on their zero toggle.
	limitPos.isHidden = !limitPos.settings.enableZeroes || !displayLimits;

	limitNeg.isHidden = !limitNeg.settings.enableZeroes || !displayLimits;

	excessPos.isHidden = !excessPos.settings.enableZeroes;

	excessNeg.isHidden = !excessNeg.settings.enableZeroes;

	excessPos2.isHidden = !excessPos2.settings.enableZeroes;

	excessNeg2.isHidden = !excessNeg2.settings.enableZeroes;

}

#endregion
#endregion
}
