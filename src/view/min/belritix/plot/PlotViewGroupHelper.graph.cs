using System;
using System.Collections.Generic;
using System.Linq;
using ixtaro.ixsavo.view.min.plot;
using jalrofen.vectors;
using ixsavo.model.calculation;
using ixsavo.model.plotters;
using ixsavo.view.design.diagrams;
using jalrofen.drawing;

namespace ixsavo.view.min.plot;

/// <summary>
/// The group as a graph: its layers, made at construction, the colours they take, the vertical range
/// the graph may span, the ruler's position, and the painting of all of it in a frame.
/// </summary>
internal partial class PlotViewGroupHelper
{
	public PlotViewGroupHelper()
	{
		plotFill = new PlotView();
		plotLine = new PlotView();
		plot2 = new PlotView();
		limitPos = new PlotView();
		limitNeg = new PlotView();
		excessPos = new PlotView();
		excessNeg = new PlotView();
		excessPos2 = new PlotView();
		excessNeg2 = new PlotView();
		foreach (var p in new[] { plot2, limitPos, limitNeg, excessPos, excessNeg, excessPos2, excessNeg2 })
			p.isHidden = true;
		style();
	}

	plot_view_options options = new plot_view_options();

	/// <summary>Whether the curve's line is drawn over its fill.</summary>
	public bool drawLines = true;

	/// <summary>The line's weight relative to the default.</summary>
	public double plotLineWeightLightRatio
	{
		set => plotLine.settings = plotLine.settings with { linePen = plotLine.settings.linePen.withLineWidth(value) };
	}

	GraphColors _renderingColors;

	/// <summary>The colours the diagram is drawn in.</summary>
	public GraphColors renderingColors => _renderingColors;

	public GraphColors forwardColors
	{
		set
		{
			_renderingColors = value;
			plotLineColor = value.primary;
			basePlotFillColor = value.primary.withAlpha(value.r * 0.4);
		}
	}

	/// <summary>The colours of the classic theme, used when no others are set.</summary>
	public GraphColors classicColors
	{
		set { if (_renderingColors == null) forwardColors = value; }
	}

	/// <summary>A vertical plot's values over the section's depth, their limits and their ratios to the limits (VerticalPlotHelper).</summary>
	public object plots;
	public object limitPlots;
	public object stressChecks;
	public jalrofen.drawing.color[] customColors;

	/// <summary>Whether the check mark (limit reached) is shown.</summary>
	public bool checkIconVisible;

	/// <summary>The vertical span the graph may show and its lowest value (the curves' own range when they reach further).</summary>
	public double possibleYSpan;
	public double mi;

	horizontal_pointer_results? pointer;

	public void receiveProps(horizontal_pointer_results? update) => pointer = update;

	PlotView[] layers => new[] { plotFill, plotLine, plot2, limitPos, limitNeg, excessPos, excessNeg, excessPos2, excessNeg2 }
		.Where(p => !p.isHidden)
		.SelectMany(p => p.dynamicPlots ?? new[] { p })
		.Where(p => !p.isHidden)
		.Distinct()
		.ToArray();

	/// <summary>The curve's value at a fraction 0..1 of the beam (linear between its points).</summary>
	public double? valueAt(double positionAlongGraph_0_1)
	{
		var (xs, ys) = plotLine.data.data;
		if (xs.Length < 2) return null;
		var x = xs[0] + positionAlongGraph_0_1 * (xs[^1] - xs[0]);
		var i = Math.Clamp(Array.FindIndex(xs, v => v >= x), 1, xs.Length - 1);
		var t = xs[i] == xs[i - 1] ? 0 : (x - xs[i - 1]) / (xs[i] - xs[i - 1]);
		return ys[i - 1] + t * (ys[i] - ys[i - 1]);
	}

	string format(double v) => diagram_plotters.format(v, plotLine.data.unitSemantic, options.userUnits, options.notation);

	/// <summary>
	/// Paints the layers in frame, the largest and smallest values written at their points, and the
	/// ruler's line with the value it reads.
	/// </summary>
	public void paint(IGraphics g, rectangle frame)
	{
		var drawn = layers;
		var all = drawn.Select(p => p.data.data).Where(d => d.xPath.Length > 1 && d.yPath.Length > 0).ToArray();
		if (all.Length == 0) return;
		var xRange = (all.Min(d => d.xPath.Min()), all.Max(d => d.xPath.Max()));
		var yMin = Math.Min(0, all.Min(d => d.yPath.Min()));
		var yMax = Math.Max(0, all.Max(d => d.yPath.Max()));
		if (yMax - yMin <= 0) (yMin, yMax) = (mi, mi + possibleYSpan);
		var yRange = (yMin, yMax);
		foreach (var p in drawn)
			p.paint(g, frame, xRange, yRange, drawLine: drawLines || p != plotFill);
		double yAt(double v) => frame.bottom - (v - yMin) / Math.Max(yMax - yMin, 1e-12) * frame.height;
		double xAt(double x) => frame.x + (x - xRange.Item1) / Math.Max(xRange.Item2 - xRange.Item1, 1e-12) * frame.width;
		g.drawLine(new point(frame.x, yAt(0)), new point(frame.right, yAt(0)), 1, plotFill.settings.axisPen.stroke);

		// the labels in the frame's own coordinates: the ruler's reading first (highlighted), then the extremes
		PlotLabelViewModel label(double x, double v) => new PlotLabelViewModel
		{
			Text = format(v),
			frame = new rectangle(Math.Clamp(xAt(x) - frame.x, 0, Math.Max(0, frame.width - 60)), Math.Clamp(v > 0 ? yAt(v) - frame.y - 16 : yAt(v) - frame.y + 2, 0, Math.Max(0, frame.height - 16)), 0, 0),
			normalized_location = new Vector((xAt(x) - frame.x) / Math.Max(frame.width, 1), (yAt(v) - frame.y) / Math.Max(frame.height, 1)),
			lineColor = "gray",
		};
		var labels = new List<PlotLabelViewModel>();
		var (xs, ys) = plotLine.data.data;
		if (pointer is horizontal_pointer_results r && valueAt(r.positionAlongGraph_0_1) is double reading)
		{
			var x = xs[0] + r.positionAlongGraph_0_1 * (xs[^1] - xs[0]);
			g.drawLine(new point(xAt(x), frame.y), new point(xAt(x), frame.bottom), 1, plotFill.settings.tickLineColor);
			labels.Add(label(x, reading));
		}
		if (plotFill.settings.enableLabels && ys.Length > 0)
			foreach (var i in new[] { Array.IndexOf(ys, ys.Max()), Array.IndexOf(ys, ys.Min()) }.Distinct())
				if (ys[i] != 0) labels.Add(label(xs[i], ys[i]));
		var state = new render_state { plot_width = frame.width, plot_baseline = yAt(0) - frame.y };
		g.PushTransform(frame.origin);
		PlotDrawing.drawAxis(plotFill.settings, state, g);
		PlotDrawing.drawRulerLabels(plotFill.settings, state, g, new HashSet<string>(), 0, Vector.zero, frame.size, (labels.ToArray(), new PlotLabelViewModel[0]));
		g.PopTransform();
	}
}

internal partial class PlotViewGroupHelper
{
	/// <summary>Drops the ruler's reading unless the view keeping its interaction is this graph's.</summary>
	public void clearInteraction(jalrofen.view.FocusableView excludedView) => pointer = null;
}
