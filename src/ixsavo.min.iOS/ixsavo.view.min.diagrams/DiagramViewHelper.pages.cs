using jalrofen.config;
using jalrofen.view;
using ixsavo.limitchecks;
using ixsavo.model.calculation;
using ixsavo.model.design;
using ixsavo.model.limits;
using ixsavo.model.plots;
using ixsavo.view.design.plot.bottomruler;
using ixsavo.view.min.plot;

namespace ixsavo.view.min.diagrams
{
	/// <summary>
	/// The helper's side for a results page: the page hands it the update (its diagram draws the update's curve for the
	/// page, in the design's units and notation), the rulers and the section's analysis at the vertical ruler.
	/// </summary>
	abstract partial class DiagramViewHelper
	{
		/// <summary>The update the diagram shows, and the section's analysis at the vertical ruler as it last took it.</summary>
		public diagrams_update? latestUpdate { get; private set; }
		public section_analysis verticalAnalysis { get; private set; }

		/// <summary>The design changed (model: its model did, not only its view): the reading at the ruler goes until the new results come.</summary>
		public void handleModelChange(bool model)
		{
			if (model) group.receiveProps((horizontal_pointer_results?)null);
			canvas.context?.invalidate();
		}

		/// <summary>
		/// The results: the diagram draws the update's curve for its page (none without a design), its limits where they are
		/// enabled, and the reading at the ruler; the values at the vertical ruler are the section's analysis there.
		/// </summary>
		public void handleModelUpdate(diagrams_update v, bool enableLimits, horizontal_pointer_results? ruler, vertical_pointer_results maybeVerticalRulerUpdate,
			LightweightUserUnitsFacade userUnits, jalrofen.app.number_display_formatting notation, double[] modelPlot, bool enableStrengthOutput, BeamAnalysisModel model)
		{
			latestUpdate = v;
			group.receiveProps(userUnits, notation, new diagram_props { nominalData = model == null ? default : v[resultsPageName] }, allowLimitLinesForEmptyBeams: enableLimits);
			handleModelUpdate(ruler);
			handleModelUpdate(maybeVerticalRulerUpdate?.mark, modelPlot, maybeVerticalRulerUpdate?.v?.verticals);
		}

		/// <summary>The ruler along the beam moved: the diagram reads its value there.</summary>
		public void handleModelUpdate(horizontal_pointer_results? update)
		{
			group.receiveProps(update);
			receiveProps(update);
			canvas.context?.invalidate();
		}

		/// <summary>The bottom ruler's range changed: the diagram draws again.</summary>
		public void handleModelUpdate(PlotsBottomRulerViewModel update) => canvas.context?.invalidate();

		/// <summary>The section's largest stresses over its depth, their limits (where enabled) and their ratios to the limits.</summary>
		public void handleModelUpdate(max_internal_stress_vertical_plots? v, limit_plot_vectors? limitPlots, stress_ratios? ratios, bool enableLimits,
			(float r, float g, float b) colors, stress_ratios? stressChecks)
		{
			group.plots = v;
			group.limitPlots = enableLimits ? limitPlots : null;
			group.stressChecks = stressChecks ?? ratios;
			canvas.context?.invalidate();
		}

		/// <summary>The vertical ruler across the section: where it stands, the values there and the stresses over the depth.</summary>
		public void handleModelUpdate(double? mark, double[] v, section_verticals vertical)
		{
			verticalAnalysis = new section_analysis { verticalPointerValuesTable = v, verticals = vertical };
		}

		/// <summary>The section's analysis at the vertical ruler, with its largest values from the side and the top and its worst stress.</summary>
		public void handleModelUpdateForVerticalRulerUpdate(double[] table, section_verticals verticals, (double min, double max) side, (double min, double max) top,
			(double area, double inertia) section, bool enableLimits, (float r, float g, float b) colors, double worstCaseStress, object shearProps, object angleProps)
		{
			verticalAnalysis = new section_analysis
			{
				verticalPointerValuesTable = table,
				verticals = verticals,
				sideView = new section_view { values = new[] { side.min, side.max } },
				topView = new section_view { values = new[] { top.min, top.max } },
				worstCaseStress = worstCaseStress,
				verticalProps = shearProps ?? angleProps,
			};
			canvas.context?.invalidate();
		}

		/// <summary>
		/// A layer's stresses (the bottom one's): the diagram draws their plot under the title, its scale reaching their largest
		/// value, the check mark where their ratio to the limit reaches it; the page lays itself out again.
		/// </summary>
		public void handleModelUpdate(dike.math.Algebra.Interval<ixtaro.units.Length>? v, bool enableLimits, plot_view tabs, LightweightUserUnitsFacade userUnits,
			jalrofen.app.number_display_formatting notation, bool isDeflection, (double min, double max) latestRuler, string plot, string title, string plotPrescaled,
			ixtaro.units.Length scopedMaxValues, ixsavo.model.units.reverse_units limits, double ratio, bool available,
			ixsavo.view.design.editor.DesignDiagramsView diagramsView, BeamAnalysisFile thisDesign, System.Action layoutSubviews)
		{
			group.receiveProps(userUnits, notation, new diagram_props { nominalData = v?.plot ?? default }, allowLimitLinesForEmptyBeams: enableLimits);
			group.subcaption = title ?? "";
			(group.mi, group.possibleYSpan) = (-scopedMaxValues.value, 2 * scopedMaxValues.value);
			group.checkIconVisible = ratio >= 1.0 - 5e-3;
			canvas.context?.invalidate();
			layoutSubviews();
		}

		/// <summary>The selection (the reading at the ruler) goes, unless the view keeping the interaction is the diagram's.</summary>
		public void clearSelection(FocusableView excludedView)
		{
			if (!ReferenceEquals(excludedView, canvas.context)) group.clearInteraction(excludedView);
		}
	}
}
