using frame.model.beam;
using frame.model.file;
using ixsavo.model.design;

namespace ixsavo.view.design.controller
{
	partial class DesignViewModel
	{
		string frameCollectionBacking, collectionBacking;
		BeamAnalysisModel designBacking;
		ixsavo.model.design.PersistedCrossSectionModel crossSectionModelBacking;
		FrameViewModel frameBacking;
		ixsavo.model.design.report_formatting? beamPaletteFormatBacking;

		public string frameCollection { get => frameCollectionBacking; set {
				frameCollectionBacking = value;
		} }
		public string collection { get => collectionBacking; set { collectionBacking = value; } }
		public BeamAnalysisModel design { get => designBacking; set { designBacking = value;} }
		/// <summary>Whether the view model holds a design to show.</summary>
		public bool valid => designBacking != null;
		/// <summary>The design's notes.</summary>
		public string notes => (designBacking as BeamAnalysisFile)?.notes;
		public ixsavo.model.design.PersistedCrossSectionModel maybeCrossSectionModel { get => crossSectionModelBacking; set { crossSectionModelBacking = value; } }
		public FrameViewModel frame { get => frameBacking; set { frameBacking = value; } }
		public readonly design_structure structure = new design_structure();
		public readonly undo_model undoModel = new undo_model();
		public readonly interaction_state interaction = new interaction_state();
		/// <summary>Who is editing the model now (a panel or the controller), none when no edit is under way.</summary>
		public object touch { get; set; }
		public bool blockLoadEdit { get; set; }
		public bool needsKeepalive { get; set; }
		public bool needsFullRecompute { get; private set; }
		public bool showEquations { get; private set; }
		public ixsavo.model.design.report_formatting format { get; set; }
		public aldador.load_combination selectedCombination { get; private set; }
		/// <summary>The design's title, description, file name and date, as the screen writes them over it.</summary>
		public ixsavo.model.design.annotations.PortableAnnotations annotations => ixsavo.model.design.annotations.PortableAnnotations.of(design as BeamAnalysisFile);
		/// <summary>The messages about the design the screen shows (whether it shows them).</summary>
		public bool wantsMessages { get; set; } = true;
		/// <summary>
		/// Starts as an empty list.
		/// </summary>
		public System.Collections.Generic.List<string> localized_messages { get; set; } = new System.Collections.Generic.List<string>();
		/// <summary>Asks the views to redraw the model.</summary>
		public System.Action onRedraw;

		/// <summary>
		/// Each call runs the onRedraw listeners and also raises a ModelUpdatedEvent on the service
		/// locator's broker.
		/// </summary>
		public void triggerRedraw() { onRedraw?.Invoke(); jalrofen.core.ServiceLocator.eventBroker.raise(new jalrofen.view.events.ModelUpdatedEvent()); }
		/// <summary>
		/// Stores the combination without redrawing; callers redraw themselves.
		/// </summary>
		public void update_combination(aldador.load_combination combination) => selectedCombination = combination;
		/// <summary>
		/// Only raises the flag; its setter is private.
		/// </summary>
		public void require_recompute_full() => needsFullRecompute = true;
		public void clear_redo_history() => undoModel.clear_redo();

		public void setShowEquations(bool value, bool force = false)
		{
			// Without force, setting the current value does nothing; with force it always redraws.
			if (!force && showEquations == value) return;
			showEquations = value;
			triggerRedraw();
		}

		/// <summary>Runs the action over the view model (the controller's modelReadWrite guards the writes).</summary>
		public void read(System.Action<DesignViewModel> action) => action(this);
		public void write(System.Action<DesignViewModel> action) => action(this);
		public ixsavo.model.design.report_formatting? beamPaletteFormat {get => beamPaletteFormatBacking; set{ beamPaletteFormatBacking = value; }}
	}
}
