/*
 * Formats and fills the cross-section stress plots. There are three plot views, for the maximum
 * positive bending, maximum negative bending and maximum shear stress, plus the max-stress and top
 * and bottom detail vector views of a DiagramsView. style and constructViewHierarchy only set
 * label placement. applyDiagramResults checks the limit plot vectors and then shows or resets the
 * size diagrams. applyRulerResults shows or resets the pointer values in the three plot views.
 */
using System;
using beamapi.point;
using beamer.common.render;
using config;
using ixsavo.view.design.diagrams;
using ixsavo.view.min.plot;
using static ixsavo.view.design.controller.Format;
using static ixsavo.view.design.controller.view_left_elements.ShearBendingStressController;
using static ixsavo.view.design.diagrams.Format;
using bmr_results = Results;
using limitchecks = ixsavo.limitchecks;
using diagramDimensions = ixsavo.model.diagram.Dimensions;
using DiagramData = ixsavo.model.design.diagramData.DiagramData;
using diagramNotation = ixsavo.model.diagram.notation;
using diagramPointMarker = ixsavo.model.diagram.PointMarker;
using plotStyle = ixsavo.model.style.plot;
using static beamer.common.render.ComplexDrawables;
using static ixsavo.view.design.controller.utils.Style2;
using static System.Math;
using DashStyle = jalrofen.drawing.line_style;
using static ixsavo.view.design.controller.Utils;

using static beamer.common.render.curve;
using jalrofen.app;
using Type = ixsavo.model.section.Type;
using ixsavo.view.min;
using beamer.common;
using ixsavo.view.design.plot;
using ixsavo.model.settings.general;
using jalrofen.config;
using beamer.common.render.geometry;
using ixsavo.limitchecks;
using ixsavo.calculation;
using ixsavo.model.design;
using ixsavo.model.plots;
using ixsavo.model.limits;
using ixsavo.model.calculation;
using static Extensions.Prelude;
using static beamer.common.render.curve.style;
using area_t = beamer.common.render.ruler.ProportionalAreas<beamapi.point.plot_point>;
using beamer.common.render.ruler;
using jalrofen.drawing;

namespace ixsavo.view.design.controller
{
	partial class CrossSectionDiagramsResultsController
	{
		PlotViewGroupHelper shear;
		PlotViewGroupHelper bending;

		readonly PlotView maxShearStressView = new PlotView();
		readonly PlotView maxNegBendingStressView = new PlotView();
		readonly PlotView maxPosBendingStressView = new PlotView();
		private static Pen dashPen => new Pen
		{
			style = DashStyle.libreoffice_3,
			color = UIColor.black,
			weight = 2,
		};
		private static beamer.common.render.label_settings subtleLabel =>
			new beamer.common.render.label_settings
			{
				font = { size = 12, color = UIColor.black },
				justification = LabelJustification.center,
				horizontalLocation = HorizontalLabelLocation.center,
				verticalLocation = VerticalLabelLocation.center,
				useDropShadow = false,
			};
		public void style()
		{
			dashPen.color = UIColor.gray;

			subtleLabel.font.color = UIColor.gray;

			// For each stress view, right-side labels are not confined inside the view, and labels
			// are placed neatly within the plotted minimum and maximum.
			maxPosBendingStressView.positionRightLabelsWithinView = false;
			maxPosBendingStressView.positionNeatlyWithinMinimumAndMaximum = true;
			maxNegBendingStressView.positionRightLabelsWithinView = false;
			maxNegBendingStressView.positionNeatlyWithinMinimumAndMaximum = true;
			maxShearStressView.positionRightLabelsWithinView = false;
			maxShearStressView.positionNeatlyWithinMinimumAndMaximum = true;
		}

		public void constructViewHierarchy(DiagramsView view)
		{
			// The same label placement as in style is applied to the diagrams view's external
			// max-stress view and to its bottom and top detail views.
			view.externalMaxStressVectorView.positionRightLabelsWithinView = false;
			view.externalMaxStressVectorView.positionNeatlyWithinMinimumAndMaximum = true;

			view.bottomsideDetailVectorView.positionRightLabelsWithinView = false;
			view.bottomsideDetailVectorView.positionNeatlyWithinMinimumAndMaximum = true;

			view.topsideDetailVectorView.positionRightLabelsWithinView = false;
			view.topsideDetailVectorView.positionNeatlyWithinMinimumAndMaximum = true;
		}

		public void applyDiagramResults(
			DiagramsView view,
			ixsavo.view.design.plot.DiagramsInteractionController maybeController,
			internal_stress_vertical_plots? v,
			max_internal_stress_vertical_plots? internal_stress_vertical_max,
			limit_plot_vectors? limitPlots,
			stress_ratios? stress,
			LightweightUserUnitsFacade userUnits,
			jalrofen.app.number_display_formatting notation
		)
		{
			// The limit plot vectors and stress ratios are only checked here; they are not drawn
			// by this method.
			checkPlotVectors(limitPlots, stress);

			// When the vertical stress plots are present, the maximum must be present too, since
			// unsafeValue is read, and maybeController must be set for its two max-size point
			// markers. Otherwise only the external max-stress plots are reset.
			if (v is internal_stress_vertical_plots v1)
				displaySizeDiagramViews(
					v1.size_tangential, v1.size_biaxial,
					internal_stress_vertical_max.unsafeValue(),
					maybeController.point_marker__max_size_tangential,
					maybeController.point_marker__max_size_biaxial,
					view,
					userUnits: userUnits,
					notation: notation
				);
			else
				reset_internal_stress_vertical_diagram(
					 view.externalMaxStressVectorView.plots
						, view
				);
		}

		public void applyRulerResults(
			vertical_pointer_results? pointerValues,
			LightweightUserUnitsFacade userUnits,
			jalrofen.app.number_display_formatting notation
		)
		{
			// Pointer values fill or reset the positive bending, negative bending and shear views
			// together.
			if (pointerValues is vertical_pointer_results v1)
			{
				ixsavo.view.design.plot.thirststeelbar.internal_stress_vertical_pointer_display.applyResult(
					maxPosBendingStressView,
					maxNegBendingStressView,
					maxShearStressView,
					v1,
					userUnits,
					notation
				);
			}
			else
			{
				ixsavo.view.design.plot.thirststeelbar.internal_stress_vertical_pointer_display.reset(
					maxPosBendingStressView,
					maxNegBendingStressView,
					maxShearStressView
				);
			}

			// Relayout is requested in both branches, so views that were reset are laid out again
			// as well.
			maxPosBendingStressView.needsRelayout = true;
			maxNegBendingStressView.needsRelayout = true;
			maxShearStressView.needsRelayout = true;
		}
	}
}
