using frame.model.beam;
using frame.model.file;
using ixsavo.model.design;

namespace ixsavo.view.design.controller
{
	class DesignViewModel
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
		public ixsavo.model.design.PersistedCrossSectionModel maybeCrossSectionModel { get => crossSectionModelBacking; set { crossSectionModelBacking = value; } }
		public FrameViewModel frame { get => frameBacking; set { frameBacking = value; } }
		/// <summary>Runs the action over the view model (the controller's modelReadWrite guards the writes).</summary>
		public void read(System.Action<DesignViewModel> action) => action(this);
		public void write(System.Action<DesignViewModel> action) => action(this);
		public ixsavo.model.design.report_formatting? beamPaletteFormat {get => beamPaletteFormatBacking; set{ beamPaletteFormatBacking = value; }}
	}
}
