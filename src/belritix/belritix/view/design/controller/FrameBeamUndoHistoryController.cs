/*
 * Undo history controller that adds only a write-only slot for the beam design view controller.
 */
using ixsavo.view.controllers;

namespace ixsavo.view.design.controller
{
	class FrameBeamUndoHistoryController : UndoHistoryController
	{
		BeamDesignViewController _designViewController;

		public BeamDesignViewController designViewController
		{
			set
			{
				this._designViewController = value;
			}
		}
	}
}
