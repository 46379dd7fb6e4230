using System;
using System.Linq;
using ixsavo.view.min.plot;
using ixsavo.model.plots;
using jalrofen.drawing;

using Values = System.ValueTuple
	<ixtaro.numerics.NumericValue,
	ixtaro.numerics.NumericValue
>;

namespace ixsavo.view.design.diagrams
{
	/// <summary>
	/// One layer of a diagram (the fill, the line, a limit...): a curve along the beam drawn with its
	/// settings; its group (PlotViewGroupHelper) gives it its data and paints it in the diagram's frame.
	/// </summary>
	partial class PlotView
	{
		public PlotView() : this(null) { }

		public PlotView(plot_view_model? plot)
		{
			plotModel = plot;
			settings = new PlotSettings();
		}

		/// <summary>The curve: x along the beam, y the value there.</summary>
		public plot_model data;

		/// <summary>The curve's values over its largest in size (a curve of none, or of zeros: one zero).</summary>
		public decimal[] normalizedData
		{
			get
			{
				var y = data.data.yPath;
				var largest = y.Select(Math.Abs).DefaultIfEmpty(0).Max();
				return largest == 0 ? new decimal[] { 0 } : y.Select(v => (decimal)(v / largest)).ToArray();
			}
		}

		public bool isHidden;

		/// <summary>The layers drawn in this one's place (itself, or one for each magnitude of a load).</summary>
		public PlotView[] dynamicPlots;
		public PlotView[] plots => dynamicPlots;

		/// <summary>Where the layer's labels go: the right ones inside the view, and neatly between its least and
		/// largest values; and whether it is to be laid out again.</summary>
		public bool positionRightLabelsWithinView, positionNeatlyWithinMinimumAndMaximum, needsRelayout;

		readonly plot_graph _graph = new plot_graph();

		/// <summary>What the layer shows over its curve: its settings, the special points and the ruler's point.</summary>
		public plot_graph graph => _graph;
		public plot_graph View => _graph;

		public class plot_graph
		{
			public Values[] markerPointsAll;
			public Values[] markerPointsOthers;
			public PlotSettings plotSettings;
			public Values? rulerValue;

			public void maybeSetRulerValue(Values? ruler) => rulerValue = ruler;
		}

		/// <summary>Draws the curve in frame, x from xRange and y from yRange mapped onto it (y upwards):
		/// the area between curve and axis in the fill colour, then the line, then the special points.</summary>
		public void paint(IGraphics g, rectangle frame, (double min, double max) xRange, (double min, double max) yRange, bool drawLine = true)
		{
			var (xs, ys) = data.data;
			var n = Math.Min(xs.Length, ys.Length);
			if (isHidden || n < 2) return;
			point at(double x, double y) => new point(
				frame.x + (x - xRange.min) / Math.Max(xRange.max - xRange.min, 1e-12) * frame.width,
				frame.bottom - (y - yRange.min) / Math.Max(yRange.max - yRange.min, 1e-12) * frame.height);
			if (plotSettings.fillColor is color fill)
				for (var i = 1; i < n; i++)
				{
					var a = at(xs[i - 1], (ys[i - 1] + ys[i]) / 2);
					var axis = at(xs[i], 0);
					g.fill(new rectangle(a.x, Math.Min(a.y, axis.y), axis.x - a.x, Math.Abs(axis.y - a.y)), fill);
				}
			if (drawLine)
			{
				var line = new path { Pen = plotSettings.linePen };
				line.add(Enumerable.Range(0, n).Select(i => new pathpoint(at(xs[i], ys[i]), i == 0 ? segment.Move : segment.Line)).ToArray());
				g.draw(line);
			}
			foreach (var m in graph.markerPointsAll ?? new Values[0])
				g.fill_circle(at(m.Item1.value, m.Item2.value), 3, plotSettings.linePen.stroke);
		}
	}
}
