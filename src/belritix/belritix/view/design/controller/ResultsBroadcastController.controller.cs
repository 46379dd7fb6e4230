using System;
using ixsavo.calculation;
using ixsavo.model.design;
using ixsavo.view.min.plot;

namespace ixsavo.view.design.controller
{
	/// <summary>Broadcasts the calculation's results to the screen's views (its update handlers are in the other part).</summary>
	partial class ResultsBroadcastController
	{
		readonly BeamDesignViewController designController;

		public ResultsBroadcastController(BeamDesignViewController designController) { this.designController = designController; }

		/// <summary>The design's results as the diagrams and the result pages take them, in the screen's units and notation.</summary>
		public void onFullResults(beam_analysis_multi_case_results r)
		{
			var update = new diagrams_update
			{
				results = r.full,
				stressPlots = r.envelope_plots,
				beamLength = (designController.model.design as IBeamSetupModel)?.beamLength ?? default,
				userUnits = designController.userUnits ?? jalrofen.config.LightweightUserUnitsFacade.createDefaults(),
				notation = designController.notation,
				flipMoment = designController.flipMoment,
				ruler = designController.horizontalPointer,
			};
			designController.latestDiagramsUpdate = update;
			designController.onDiagramsUpdate?.Invoke(update);
		}
	}
}
