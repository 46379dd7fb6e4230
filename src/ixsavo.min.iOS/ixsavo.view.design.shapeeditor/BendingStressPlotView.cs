/*
 * Vertical plot of bending stress across a section. The view creates a bending-stress helper,
 * gives it each update with default units and formatting, and then invalidates so the plot
 * redraws.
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

using unitsnet;

using jalrofen.general;
using jalrofen.utility;
using jalrofen.utility.paging;
using jalrofen.drawing;

using ixsavo.model.design;
using ixsavo.model.solvers;

using ixsavo.view.min;
using ixsavo.view.min.diagrams;

using static jalrofen.drawing.paths_model.PathsUtility;
using static jalrofen.drawing.paths_model.UnitCellUtility;

using Values = System.ValueTuple
	<ixtaro.numerics.NumericValue,
	ixtaro.numerics.NumericValue
>;

using static System.Math;

namespace ixsavo.view.design.shapeeditor
{
	class BendingStressPlotView : VerticalPlotView
	{
		public BendingStressPlotView()
		{
			// The helper copies the top, centre and bottom tension and compression series into the
			// plot group.
			helper = new VerticalBendingStressPlotHelper();
		}

		/// <summary>Plots the bending stresses at the section's top, centre and bottom.</summary>
		public void receiveProps(max_internal_stress_vertical_plots? v)
		{
			// No limit plots or stress checks are passed, so only the stress series themselves
			// reach the group.
			helper.handleModelUpdate(v, null, null, LightweightUserUnitsFacade.createDefaults(), new number_display_formatting());
			invalidate();
		}
	}
}
