using ixsavo.model.design;

namespace ixsavo.view.design.controller.edit
{
	/// <summary>Accepting, rejecting and committing the edits made in the screen's panels.</summary>
	partial class DesignEditController
	{
		public BeamDesignViewController controller;

		public DesignEditController(BeamDesignViewController controller)
		{
			this.controller = controller;
		}

		/// <summary>Starts a new, empty beam design.</summary>
		public void setBlankModel()
		{
			controller.modelReadWrite.write(() => controller.model.design = new BeamAnalysisFile { version = BeamAnalysisFile.currentVersion });
			controller.undoHistoryController.markInitialState(controller.model.design);
		}

		/// <summary>An edit ended: the design as it stands goes into the history (which recomputes it).</summary>
		public void acceptEditChanges()
		{
			controller.model.write(m => m.touch = null);
			controller.undoHistoryController.update();
		}

		/// <summary>An edit was dropped: the design goes back to the last one the history accepted.</summary>
		public void rejectEditChanges()
		{
			if (controller.undoHistoryController.lastAccepted is BeamAnalysisModel accepted)
				controller.modelReadWrite.write(() => controller.model.design = accepted);
		}

		/// <summary>Commits the edit under way into the history.</summary>
		public void down_commit(bool isSignificant) => controller.undoHistoryController.acceptUpdate(null, isSignificant);
	}
}
