/*
 * Fills a vertical plot group with shear data. It takes the section's top, centre and bottom shear
 * and torsion maxima from the plotted values, their limit plots and their stress check ratios.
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
	class VerticalShearStressPlotHelper : VerticalPlotHelper
	{
		public VerticalShearStressPlotHelper()	
		{ }

		/// <summary>
		/// All three group fields are overwritten on each call, so nothing is kept from a previous
		/// update.
		/// </summary>
		public override void handleModelUpdate(
			max_internal_stress_vertical_plots? v,
			limit_plot_vectors? limitPlots,
			ixsavo.limitchecks.stress_ratios? stressChecks,
			LightweightUserUnitsFacade userUnits,
			number_display_formatting notation)
		{
			// The six series are top, centre and bottom, each given as shear then torsion.
			group.plots = v.maybe(it => new
			{
				it.maximum_top_shear,
				it.maximum_top_torsion,
				it.maximum_center_shear,
				it.maximum_center_torsion,
				it.maximum_bottom_shear,
				it.maximum_bottom_torsion
			});

			// The limit plots use the same names as the plotted series.
			group.limitPlots = limitPlots.maybe(it => new
			{
				it.maximum_top_shear,
				it.maximum_top_torsion,
				it.maximum_center_shear,
				it.maximum_center_torsion,
				it.maximum_bottom_shear,
				it.maximum_bottom_torsion
			});

			// The stress ratios use the same six names, so each check matches its plotted series.
			group.stressChecks = stressChecks.maybe(it => new
			{
				it.maximum_top_shear,
				it.maximum_top_torsion,
				it.maximum_center_shear,
				it.maximum_center_torsion,
				it.maximum_bottom_shear,
				it.maximum_bottom_torsion
			});
		}
	}
}
