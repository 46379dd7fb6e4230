/*
 * Tells whether a point load of a given type, or a support with reaction results, lies at a beam
 * position.
 */
using System;
using System.Linq;
using ixsavo.model.design;
using ixsavo.view.beam;
using beamer.common.constants;

namespace ixsavo.view.beam.loads
{
	/// <summary>What acts on the beam at a point: the design's loads there and the reactions the results give there.</summary>
	class beam_loads
	{
		readonly BeamView beamView;
		public beam_loads(BeamView beamView) { this.beamView = beamView; }

		public void forces_at620(double at, BeamViewState response, out bool carries) => carries = acts(at, response, BCs.POINT_FORCE);
		public void moments_at620(double at, BeamViewState response, out bool carries) => carries = acts(at, response, BCs.MOMENT);

		bool acts(double at, BeamViewState response, string type)
		{
			var design = beamView.designModel as BeamAnalysisFile;
			// Positions are converted to default units and match within 1e-6, so at is compared in
			// those units.
			bool near(ixtaro.numerics.value_with_units p) => Math.Abs(ixsavo.view.beam.controller.LoadViewModelController.inDefaultUnits(p) - at) < 1e-6;
			// A missing design or list counts as none; supports match only if the results contain
			// their id.
			return (design?.pointLoads?.Any(l => l.type == type && near(l.position)) ?? false)
				|| (response.maybeConstraintResults != null && (design?.supports?.Any(s => near(s.position) && response.maybeConstraintResults.ContainsKey(s.id)) ?? false));
		}
	}

	abstract partial class LoadView
	{
		/// <summary>
		/// Built anew on each read.
		/// </summary>
		protected beam_loads beamModel => new beam_loads(beamView);
	}
}
