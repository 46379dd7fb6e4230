/*
 * Partial PlotView members that pass plot options, model, settings and marker points on to the
 * view. Settings and markers go straight to the graph, while opts and plot are only kept in
 * fields. maybeSetSpecialValues is the one entry point that combines the ruler value with the
 * other markers.
 */
using System;
using System.Linq;
using UIKit;
using Foundation;
using ixsavo.view.min.plot;
using ixsavo.model;
using ixsavo.model.plots;
using ixtaro.numerics;

using jalrofen.drawing.paths_model;
using jalrofen.drawing.canvas;
using jalrofen.drawing;
using jalrofen.config;
using jalrofen.app;
using jalrofen.utility;
using ixtaro.drawing.structuredtext;

using static System.Math;
using static jalrofen.drawing.paths_model.PathsUtility;

using Paths = ixsavo.view.min.plot.Paths;
using CoreGraphics;

using Values = System.ValueTuple
	<ixtaro.numerics.NumericValue,
	ixtaro.numerics.NumericValue
>;

namespace ixsavo.view.design.diagrams
{
	partial class PlotView
	{
		plot_view_options plotOptions;

		plot_view_model? plotModel;

		PlotSettings plotSettings;

		/// <summary>
		/// Set-only: a null value clears both marker arrays on the graph, because each member is
		/// read with ?.
		/// </summary>
		public (Values[] all, Values[] others)? specialMarkers
		{ set
			{
				graph.markerPointsAll = value?.all;
				graph.markerPointsOthers = value?.others;
			}
		}

		public plot_view_options opts
		{ set => plotOptions = value; }

		public plot_view_model? plot
		{ set => plotModel = value; }

		/// <summary>
		/// The setter keeps the graph's settings in step with the copy that the getter returns.
		/// </summary>
		public PlotSettings settings
		{ get => plotSettings;
		  set
			{
				plotSettings = value;
				graph.plotSettings = value;
			}
		}


		/// <summary>
		/// Splits the tuple into the opts and plot setters, so it behaves like two separate
		/// assignments.
		/// </summary>
		public void setModel((plot_view_options opts, plot_view_model? plot) a)
		{
			opts = a.opts;
			plot = a.plot;
		}


		public void maybeSetRulerValue(Values? ruler)
		{
			View.maybeSetRulerValue(ruler);
		}

		public void maybeSetSpecialValues
			(Values? ruler,
			Values[] others
			)
		{
			maybeSetRulerValue(ruler);

			// When a ruler is given, it goes first in "all", ahead of the others (a null others
			// counts as empty). For example, ruler r and others [a,b] give all [r,a,b] and others
			// [a,b]. The condition holds only when others has items, or when others is null and a
			// ruler exists. So ruler r with an empty others array fails it, and so do a null ruler
			// and null others (a null Length compares as false).
			specialMarkers = (
				ruler.HasValue
					? new[] { ruler.Value }.Concat(others ?? new Values[0]).ToArray()
					: others,
				others
			).necessaryIf(
				others?.Length > 0 ||
				(others == null && ruler != null)
			);
		}
	}
}
