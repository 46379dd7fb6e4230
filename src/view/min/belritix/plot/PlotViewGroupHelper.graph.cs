using System;
using System.Linq;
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
			plotFill.settings = plotFill.settings with { fillColor = value.primary.withAlpha(value.r * 0.4) };
		}
	}

	/// <summary>The colours of the classic theme, used when no others are set.</summary>
	public GraphColors classicColors
	{
		set { if (_renderingColors == null) forwardColors = value; }
	}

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
		var all = drawn.Select(p => p.data.data).Where(d => d.xPath.Length > 1).ToArray();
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

		var labels = plotFill.settings.labelSettings;
		var font = labels.font ?? Font.Default;
		var (xs, ys) = plotLine.data.data;
		if (plotFill.settings.enableLabels && ys.Length > 0)
			foreach (var i in new[] { Array.IndexOf(ys, ys.Max()), Array.IndexOf(ys, ys.Min()) }.Distinct())
				if (ys[i] != 0)
				{
					var text = format(ys[i]);
					var size = Font.measureStringToSize(text, font);
					var x = Math.Clamp(xAt(xs[i]) - size.x / 2, frame.x, frame.right - size.x);
					var y = ys[i] > 0 ? yAt(ys[i]) - 2 : yAt(ys[i]) + size.y;
					g.drawText(text, font, new SolidBrush(plotFill.settings.captionColor), new point(x, y));
				}
		if (pointer is horizontal_pointer_results r && valueAt(r.positionAlongGraph_0_1) is double v)
		{
			var x = frame.x + r.positionAlongGraph_0_1 * frame.width;
			g.drawLine(new point(x, frame.y), new point(x, frame.bottom), 1, plotFill.settings.tickLineColor);
			g.drawText(format(v), font, new SolidBrush(plotFill.settings.captionColor), new point(x + 3, frame.y + font.size));
		}
	}
}
