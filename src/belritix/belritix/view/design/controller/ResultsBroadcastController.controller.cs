using System;
using System.Collections.Generic;
using System.Linq;
using ixsavo.calculation;
using ixsavo.model.calculation;
using ixsavo.model.design;
using ixsavo.model.plots;
using ixsavo.model.solver;
using ixsavo.val;
using ixsavo.view.beam.controller;
using ixsavo.view.min.plot;
using ixtaro.numerics;

namespace ixsavo.view.design.controller
{
	/// <summary>Broadcasts the calculation's results to the screen's views (its update handlers are in the other part).</summary>
	partial class ResultsBroadcastController
	{
		/// <summary>
		/// The design's results as they arrive: the handlers take them (and what they give where the ruler stands), the canvas
		/// shows the reactions and deflections, the screen the solver's messages, and the diagrams and the result pages their
		/// update, in the screen's units and notation.
		/// </summary>
		public void onFullResults(beam_analysis_multi_case_results r)
		{
			var design = _controller.model.design as BeamAnalysisFile;
			_controller.model.latestResults = r;
			_controller.model.latestLiveLoadResults = design == null ? null
				: DesignCalculation.solve(DesignSituations.liveLoads(BeamSolverModelAdapter.setupOf(design)), DesignCalculation.DEFAULT_GRID_SIZE);
			onFullCalculationUpdate(null, full_computation_update.of(r, _controller.model.latestLiveLoadResults));
			onRulerMoved(_controller.horizontalPointer);
			if (design?.beamLength is { } length && _controller.beamInteractionController.view.designModel != null) // (once the canvas shows the design)
				BeamViewResultsController.transferCalculationResultsToDataModelAndView(_controller.beamInteractionController, r.baseCaseResults?.constraintReactions, r.bendingCurve,
					r.full.displayResults ? r.displacement : null, null, null, r.baseCaseResults?.constraintReactions?.Values.SelectMany(c => c.loads).ToArray(), length, design.beamAngle);
			_controller.model.localized_messages = messagesOf(r.full.outputFlags);
			_controller.invalidateScrollViewAndMessageViewCallback?.Invoke();
			var update = new diagrams_update
			{
				results = r.full,
				stressPlots = r.envelope_plots,
				beamLength = design?.beamLength ?? default,
				userUnits = _controller.userUnits ?? jalrofen.config.LightweightUserUnitsFacade.createDefaults(),
				notation = _controller.notation,
				flipMoment = _controller.flipMoment,
				ruler = _controller.horizontalPointer,
			};
			_controller.latestDiagramsUpdate = update;
			_controller.onDiagramsUpdate?.Invoke(update);
		}

		/// <summary>
		/// The ruler stands somewhere new (or the results changed under it): the handler takes what the design gives there, the
		/// shear, moment and deflections (also under the live loads alone), the buckling strength, and the section's largest stresses.
		/// </summary>
		public void onRulerMoved(horizontal_pointer_results? pointer)
		{
			var r = _controller.model.latestResults;
			if (pointer is not { } at || r == null || !r.full.displayResults || _controller.model.design is not BeamAnalysisFile { beamLength: { } length }) return;
			var x = _controller.model.ruler.position_m = at.positionAlongGraph_0_1 * BeamSolverModelAdapter.si(length);
			var (p, live) = (r.full.plots, _controller.model.latestLiveLoadResults?.plots ?? default);
			pointer_value of(double value, unit_info units) => new pointer_value { value = new measure(value, units) };
			pointer_value? curve(ixtaro.numerics.NumericVector X, ixtaro.numerics.NumericVector y, unit_info units) => of(DesignViewModel.valueAt(X, y, x), units);
			var liveDeflection = new pointer_displacement { y = curve(live.X, live.Deltas, LengthUnits.Meter.key) };
			onHorizontalRulerUpdate(at with
			{
				point = new pointer_position { x = of(x, LengthUnits.Meter.key) },
				flexural_shear = new pointer_shear { V = curve(p.X, p.Forces, ForceUnits.Newton.key) },
				flexural = new pointer_moment { M = curve(p.X, p.Moments, MomentUnits.NewtonMeter.key) },
				deflection = new pointer_displacement { y = curve(p.X, p.Deltas, LengthUnits.Meter.key) },
				live_load_deflection = liveDeflection,
				cambered_live_load_deflection = liveDeflection, // the design has no camber
				buckling_strength = new pointer_strength { P = of(r.full.compression_s?.result ?? double.PositiveInfinity, ForceUnits.Newton.key) },
				bearing_strengths = [],
				tension_rupture_strengths = [],
			}, stressExtremes(r));
		}

		/// <summary>The section's largest normal stress against the yield stress, and its largest shear stress against 0.6 of it (Pa).</summary>
		static max_internal_stress_vertical_plots? stressExtremes(beam_analysis_multi_case_results r)
		{
			if (r.max_stress_plots_v is not { } v) return null;
			var Fy = r.full.profile?.yield_stress_Fy ?? double.NaN;
			internal_stress_extreme extreme(double demand, double capacity) => new internal_stress_extreme
			{
				value = new measure(demand / capacity, default),
				demand = new pointer_value { value = new measure(demand, PressureUnits.Pa.key) },
				capacity = new pointer_value { value = new measure(capacity, PressureUnits.Pa.key) },
			};
			return v with { max_internal_stress_horizontal = extreme(v.MaxFlexuralStress, Fy), max_internal_stress_vertical = extreme(v.MaxDisplacementStress, 0.6 * Fy) };
		}

		/// <summary>What the solver says of the beam, the first that applies: it has no support, cannot stand on its supports, or carries no load.</summary>
		static List<string> messagesOf(solver_output_flags flags) => new[] {
			flags.displayAddOneSupport ? "Add a support to the beam." : null,
			flags.displayAddMoreSupports ? "The beam cannot stand on its supports: add more supports or fix one." : null,
			flags.displayAddOneLoad ? "Add a load to the beam." : null,
		}.Where(m => m != null).Take(1).ToList();
	}
}
