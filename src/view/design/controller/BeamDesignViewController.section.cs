using ixsavo.model.design;

namespace ixsavo.view.design.controller
{
	/// <summary>The design as the section editor reads and writes it.</summary>
	partial class BeamDesignViewController
	{
		public BeamAnalysisFile beamDesign => model.design as BeamAnalysisFile;

		/// <summary>The design changed as a whole (a new record of it): the screen shows it and the history takes it, which recomputes it.</summary>
		public void authorBeamDesign(BeamAnalysisFile design)
		{
			viewModelController.load(design);
			editController.acceptEditChanges();
		}
	}
}
