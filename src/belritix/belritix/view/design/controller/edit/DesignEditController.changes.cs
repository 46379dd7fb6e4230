using ixsavo.model.design;

namespace ixsavo.view.design.controller.edit
{
	/// <summary>Accepting, rejecting and committing the edits made in the screen's panels.</summary>
	partial class DesignEditController
	{
		readonly BeamDesignViewController designController;

		public DesignEditController(BeamDesignViewController controller)
		{
			designController = controller;
			setController(controller);
		}

		/// <summary>The edit handlers' part keeps the controller too.</summary>
		partial void setController(BeamDesignViewController controller);

		/// <summary>Starts a new, empty beam design.</summary>
		public void setBlankModel()
		{
			designController.viewModelController.load(new BeamAnalysisFile { version = BeamAnalysisFile.currentVersion });
			designController.undoHistoryController.markInitialState(designController.model.design);
		}

		/// <summary>An edit ended: the design as it stands goes into the history (which recomputes it).</summary>
		public void acceptEditChanges()
		{
			designController.model.write(m => m.touch = null);
			designController.undoHistoryController.update();
		}

		/// <summary>An edit under way in a panel was dropped: the design goes back to the last one the history accepted.</summary>
		public void rejectEditChanges()
		{
			if (designController.model.touch == null) return;
			designController.model.write(m => m.touch = null);
			if (designController.undoHistoryController.lastAccepted is BeamAnalysisModel accepted)
				designController.viewModelController.load(accepted);
		}

		/// <summary>Commits the edit under way into the history.</summary>
		public void down_commit(bool isSignificant) => designController.undoHistoryController.acceptUpdate(null, isSignificant);
	}
}
