/*
 * Schedules and runs the design's recalculation for BeamDesignViewController, which must be set
 * through controller before use. triggerFullComputation clears the progress and starts a
 * limit-check progress task. It then either forces the calculation at once or queues it on a
 * throttle that uses the slow debounce delay. calculate runs DesignCalculation and posts the
 * results to onFullResults on the main thread. The ruler handlers write the horizontal ruler's
 * centre or the vertical ruler's range into the diagrams and redraw.
 */
using System;
using beam;
using model;
using View.min.plot;

using static ixsavo.view.design.controller.Format;
using static ixsavo.view.design.controller.Utils;

using static beamer.common.Results;
using bmr_results = Results;
using ixsavo.model.design.diagrams;
using jalrofen.system;
using jalrofen.view;
using ixsavo.model.design;
using ixsavo.calculation;
using ixsavo.model.settings;
using ixsavo.view.design.plot.thirststeelbar;
using ixsavo.view.design.plot.bottomruler;
using ixsavo.model.settings.general;
using ixsavo.view.design.controller.view_right_elements;
using ixsavo.view.design.controller.view_left_elements;
using ixsavo.view.design.controller.edit;
using ixsavo.view.beam;
using ixsavo.view.design.view;
using ixsavo.view.design.logic;
using ixsavo.model.calculation;
using ixsavo.calculation.results;
using limitchecks = ixsavo.limitchecks.progress;
using limit.checks.engine;
using static limit.checks.engine.report.Utils;
using ixsavo.view.design.plot.ruler;
using ixsavo.view.design.tape;
using jalrofen.numeric.nested;
using ixsavo.calculation.utils;
using static jalrofen.numeric.Prelude;
using ixsavo.beam.eqcheck;
using static Extensions.Prelude;
using ixsavo.limitchecks;
using static jalrofen.Prelude;
using DiagramRangeInput = ixsavo.model.calculation.vertical_range;

namespace ixsavo.view.design.controller
{
	internal class CalculationController
	{
		BeamDesignViewController _controller;
		private readonly QueuingCallbackThrottle queue = new QueuingCallbackThrottle(calculationDelayMilliseconds);
		private static bool? _validLicense;

		static int calculationDelayMilliseconds => debounceDelays.slow;
		public BeamDesignViewController controller { set { _controller = value; } }
		internal static bool? validLicense { set { _validLicense = value; } }
		public void triggerFullComputation(IPortableView sender = null, bool forceImmediate = false, bool forceAsync = false)
		{
			// With no design loaded, nothing is scheduled and the progress is left as it was.
			if (_controller.model.design == null)
			{
				return;
			}
			progress.clear_progress();

			_ = limitchecks.progress.progressLimitTaskCommon(
				  (
					  () => {
						  progress.main.SetProgressIncomplete();
						  progress.main.WorkProgressLabel = "Computing limit checks...";
					  }
					  , _ =>
					  {
						  progress.main.SetProgressComplete();
					  }
					  , false
				)
			);

			// forceImmediate hands the calculation to queue.force instead of the throttled
			// queue.controller.invoke path.
			if (forceImmediate)
			{
				queue.force(() => calculate(sender, forceImmediate, forceAsync));
				return;
			}
			queue.controller.invoke(() => calculate(sender, forceImmediate, forceAsync));
		}

		/// <summary>
		/// Recalculates the design: the beam under its loads and its load combinations, and the checks, handed on to the
		/// screen on the main thread. While an edit is under way (someone touches the model) the diagrams take the fast grid.
		/// </summary>
		void calculate(IPortableView sender, bool forceImmediate, bool forceAsync)
		{
			// A design that is not a BeamAnalysisFile is not calculated.
			if (_controller.model.design is not BeamAnalysisFile design) return;
			// For example, while the load panel is editing, touch is the design controller, so a
			// throttled call uses FAST_GRID_SIZE; editStart's forced call uses DEFAULT_GRID_SIZE
			// even if touch is set.
			var gridSize = _controller.model.touch != null && !forceImmediate ? DesignCalculation.FAST_GRID_SIZE : DesignCalculation.DEFAULT_GRID_SIZE;
			var results = DesignCalculation.calculate(design, gridSize);
			jalrofen.app.Platform.Current.UIFramework.runOnMainThread(() => _controller.onFullResults?.Invoke(results));
		}

#region vertical table condition
		public void onHorizontalRulerDirty()
		{
			_onHorizontalRulerDirty();
		}
		void _onHorizontalRulerDirty()
		{
			_controller.model.write(m => {
				// Moves the diagrams to the horizontal ruler's centre value with no index given,
				// then redraws.
				m.structure.diagrams.gotoXLogicalPosition(_controller.rulerModel.CenterValue, limit.checks.engine.Prelude.none<int>());
				m.triggerRedraw();
			});
		}

		public void onVerticalRulerDirty()
		{
			_onVerticalRulerDirty();
		}

		void _onVerticalRulerDirty()
		{
			// The vertical ruler's range is read outside the write. A null MinMax clears the range
			// input; otherwise the new range carries MinMax unchanged.
			var rulerModel = _controller.verticalRulerModel;
			_controller.model.write(m => {
				m.structure.diagrams.setMaxInternalStressVerticalRangeInput(
					rulerModel.MinMax == null
						? default(Nullable<DiagramRangeInput>)
						: new DiagramRangeInput {
							MinMax = rulerModel.MinMax
						}
				);
				m.triggerRedraw();
			});
		}
#endregion
	}
}
