using System;
using frame.model.file;
using ixsavo.model.design;
using jalrofen.view;

namespace ixsavo.view.design.controller
{
	/// <summary>The controller's state and the steps its lifecycle methods take (open, recompute, refresh the views).</summary>
	partial class BeamDesignViewController
	{
		public string frameCollection { get; set; }
		public FrameViewModel frame { get; set; }
		public (string, string, string)? onExternalFrameHandle { get; set; }
		/// <summary>The loads panel: selects the load's cell and gives back its selection state.</summary>
		public Func<string, object> onBeamCellViewSelected;
		BeamDesignViewController manager => this;

		void _mutexCopyModel(string collection, BeamAnalysisModel design) => modelReadWrite.write(() =>
		{
			model.collection = collection;
			model.design = design;
		});

		public void triggerFullComputation(IPortableView sender, bool forceImmediate = false) =>
			calculationController.triggerFullComputation(sender, forceImmediate);

		CalculationController readDesignData(out beam_calculation_results results, out report_formatting format, string collection = null, string id = null, string revisionId = null)
		{
			results = new beam_calculation_results();
			format = (model.design as BeamAnalysisFile)?.format ?? default;
			return calculationController;
		}

		void beamInteractionController_init() =>
			beamInteractionController = new ixsavo.view.beam.controller.BeamInteractionController();

		void rebuildLeftRightViews() => showHideLeftRightButtons?.Invoke();
		void refreshRightPanelMaterialAndCrossSection() => rightPanelMaterialAndCrossSectionReceiveProps?.invoke(forceImmediate: true);
		void updateTape() => propagateToLoadsPanel?.invoke(forceImmediate: true);
		void updateLoadAndLengthTextLabels() => model.read(m => m.triggerRedraw());
		void updateResultsTable() => invalidateScrollViewAndMessageViewCallback?.Invoke();
		void select_combination(BeamAnalysisModel design) => model.update_combination(null);
	}
}
