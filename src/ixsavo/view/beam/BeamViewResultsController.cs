/*
 * Takes solver results and places them on a beam view. The results summary, bending curve,
 * per-constraint results and low-polygon cross-section go onto the view's state. The view is then
 * rebuilt from the design model using the computed length, optional angle, additional loads and
 * any load being dragged. The controller-based entry point also stores the minimum beam length on
 * the controller, delegates to apply, and invalidates the controller last.
 */
using floraltrim;
using beamer.model;
using ixsavo.model.design.supports;
using jalrofen.vectors;
using ixsavo.view.beam.support;
using System.Collections.Generic;
using ixsavo.model.solver;
using ixtaro.numerics;
using ixsavo.model;
using jalrofen.drawing;
using jalrofen.math;
using ixsavo.model.solver.interactions;
using jalrofen.system;
using ixsavo.model.design;
using ixsavo.model.design.loads;
using beamer.model.render;

namespace ixsavo.view.beam.controller
{
	/// <summary>
	/// This class deals with converting IXSAVO's results from its solver(s)
	/// into scaled, shifted versions of themselves that appear correctly in the UI,
	/// and then applying the results to either:
	/// -- the data model (and the view)
	/// -- or the view directly
	/// </summary>
	static class BeamViewResultsController
	{
		/// <summary>
		/// Entry point for an interaction controller: the design model, view and model controller
		/// are all taken from it, so callers pass only solver output.
		/// </summary>
		public static void transferCalculationResultsToDataModelAndView(
			BeamInteractionController controller,
			Dictionary<string, constraint_result_models> constraintResults,
			(Vector x, Vector y)? bendingCurve,
			displacement_results? resultsSummary,
			(rasterized_path[] outer, (point p0, point p1)[] lines)? lowPolygonCrossSection,
			value_with_units? minimumBeamLength,
			LoadModel[] additionalLoads,
			value_with_units computedBeamLength,
			value_with_units? computedBeamAngle
		)
		{
			// A null value is stored as given, so it replaces any earlier minimum.
			controller.minimumBeamLength = minimumBeamLength;
			// The null-conditional draggedLoad?.Model passes null when no load is being dragged.
			apply(controller.view.designModel, controller.view, controller.beamViewModelController, constraintResults, bendingCurve, resultsSummary,
				lowPolygonCrossSection, additionalLoads, computedBeamLength, computedBeamAngle, controller.draggedLoad?.Model);
			// Runs only after both the view state and the rebuilt view are in place.
			controller.invalidate();
		}

		/// <summary>
		/// Can be used without an interaction controller. Each nullable result overwrites the view
		/// state as given, so a null result replaces the previous one.
		/// </summary>
		public static void apply(
			IBeamSetupModel model,
			BeamView view,
			BeamViewModelController modelController,
			Dictionary<string, constraint_result_models> constraintResults,
			(Vector x, Vector y)? bendingCurve,
			displacement_results? resultsSummary,
			(rasterized_path[] outer, (point p0, point p1)[] lines)? lowPolygonCrossSection,
			LoadModel[] additionalLoads,
			value_with_units computedBeamLength,
			value_with_units? computedBeamAngle,
			IThingOnABeam draggingLoad
		)
		{
			view.state.resultsSummary = resultsSummary;
			view.state.maybeBendingCurve = bendingCurve;
			view.state.maybeConstraintResults = constraintResults;
			view.state.lowPolygonCrossSection = lowPolygonCrossSection;
			// Runs after the four state assignments above.
			modelController.constructViewFromModel(model, computedBeamLength, computedBeamAngle, additionalLoads, draggingLoad);
		}
	}
}
