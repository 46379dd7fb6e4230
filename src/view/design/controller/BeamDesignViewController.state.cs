using System;
using frame.model.file;
using ixsavo.model.design;
using jalrofen.view;
using ixtaro.numerics;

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

		/// <summary>
		/// The screen opens with the user's settings the app keeps (DeflectionSettingsActivity keeps them): the units and the
		/// notation, the app's default notation (humanReadable) until the user chose one.
		/// </summary>
		void takeUserSettings()
		{
			var settings = _userContext?.getOrSet("app", () => new jalrofen.app.config_data(), true).settings;
			notation = settings?.notation.precision > 0 ? settings.notation : jalrofen.app.number_display_formatting.humanReadable;
			userUnits = settings?.units ?? userUnits;
		}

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

		/// <summary>The beam canvas: its edits go through the controller's handlers (history, recomputation, side views).</summary>
		void beamInteractionController_init()
		{
			beamInteractionController = new ixsavo.view.beam.controller.BeamInteractionController();
			beamInteractionController.modelChanging += onBeamViewModelChanging;
			beamInteractionController.modelChanged += onBeamViewModelChanged;
			beamInteractionController.selectionChanged += onBeamViewSelectionChanged;
		}

		/// <summary>The canvas shows the design as it stands (a design with no length yet shows none).</summary>
		internal void syncBeamView()
		{
			if (model.design is not BeamAnalysisFile design) return;
			beamInteractionController.setModelAndSyncView(design, design.beamLength ?? value_with_units.fromDouble(0, LengthUnits.Meter.key), design.beamAngle);
		}

		/// <summary>The history went back (or forward) to the design: the screen shows it (the history's update recomputes it).</summary>
		void onHistoryResumed(string collection, BeamAnalysisModel design)
		{
			_mutexCopyModel(collection, design);
			syncBeamView();
			model.triggerRedraw();
		}

		partial void showSelectedDiagramResultsPage()
		{
			if (selectedDiagram != null) displayResultsPage?.Invoke(selectedDiagram.helper.resultsPageName);
			else closeResultsPage?.Invoke();
		}

		/// <summary>The design's results as it stands now.</summary>
		public ixsavo.model.calculation.full_results performCalculations() =>
			ixsavo.calculation.DesignCalculation.calculate((BeamAnalysisFile)model.design, ixsavo.calculation.DesignCalculation.DEFAULT_GRID_SIZE).full;

		/// <summary>Undo and redo from the toolbar.</summary>
		public void editUndo() => undoHistoryController.undo();
		public void editRedo() => undoHistoryController.redo();

		void rebuildLeftRightViews() => showHideLeftRightButtons?.Invoke();
		void refreshRightPanelMaterialAndCrossSection() => rightPanelMaterialAndCrossSectionReceiveProps?.invoke(forceImmediate: true);
		void updateTape() => propagateToLoadsPanel?.invoke(forceImmediate: true);
		void updateLoadAndLengthTextLabels() => model.read(m => m.triggerRedraw());
		void updateResultsTable() => invalidateScrollViewAndMessageViewCallback?.Invoke();
		void select_combination(BeamAnalysisModel design) => model.update_combination(null);
	}
}
