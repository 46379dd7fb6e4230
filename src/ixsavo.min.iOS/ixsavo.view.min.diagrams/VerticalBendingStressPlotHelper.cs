/*
 * Fills a vertical plot group with bending stress data. It takes the section's top, centre and
 * bottom tension and compression maxima from three sources: the plotted values, their limit plots
 * and their stress check ratios.
 */
using System;
using UIKit;
using Foundation;
using ixsavo.view.min.plot;
using ixsavo.model;
using ixsavo.model.plots;
using ixtaro.numerics;
using ixsavo.model.limits;
using CoreGraphics;
using jalrofen.drawing.paths_model;
using jalrofen.drawing.canvas;
using jalrofen.drawing;
using jalrofen.config;
using jalrofen.app;



using static System.Math;
using unitsnet;
using YamlDotNet.Core.Tokens;
using ixtaro.drawing.structuredtext;

using CoreGraphics;

using jalrofen.general;
using jalrofen.utility;
using jalrofen.utility.paging;
using jalrofen.drawing;

using static jalrofen.drawing.paths_model.PathsUtility;
using static jalrofen.drawing.paths_model.UnitCellUtility;

using Values = System.ValueTuple
	<ixtaro.numerics.NumericValue,
	ixtaro.numerics.NumericValue
>;

namespace ixsavo.view.min.diagrams
{
	class VerticalBendingStressPlotHelper : VerticalPlotHelper
	{
		public VerticalBendingStressPlotHelper()	
		{ }

		/// <summary>
		/// Each of the three group fields is replaced on every call, so data from an earlier update
		/// does not carry over.
		/// </summary>
		public override void handleModelUpdate(
			max_internal_stress_vertical_plots? v,
			limit_plot_vectors? limitPlots,
			ixsavo.limitchecks.stress_ratios? stressChecks,
			LightweightUserUnitsFacade userUnits,
			number_display_formatting notation)
		{
			// The six stress series appear as top, centre and bottom, each given as tension then
			// compression.
			group.plots = v.maybe(it => new
			{
				it.maximum_top_tension,
				it.maximum_top_compression,
				it.maximum_center_tension,
				it.maximum_center_compression,
				it.maximum_bottom_tension,
				it.maximum_bottom_compression
			});

			// The limit plots use the same six field names, so each stress series has a limit with
			// the same name.
			group.limitPlots = limitPlots.maybe(it => new
			{
				it.maximum_top_tension,
				it.maximum_top_compression,
				it.maximum_center_tension,
				it.maximum_center_compression,
				it.maximum_bottom_tension,
				it.maximum_bottom_compression
			});

			// The stress ratios also use these six names, so the checks match the plotted series
			// by name.
			group.stressChecks = stressChecks.maybe(it => new
			{
				it.maximum_top_tension,
				it.maximum_top_compression,
				it.maximum_center_tension,
				it.maximum_center_compression,
				it.maximum_bottom_tension,
				it.maximum_bottom_compression
			});
		}
	}
}
