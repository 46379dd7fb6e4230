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

		public string frameCollection { set {
				frameCollectionBacking = value;
		} }
		public string collection { set { collectionBacking = value; } }
		public BeamAnalysisModel design { set { designBacking = value;} }
		public ixsavo.model.design.PersistedCrossSectionModel maybeCrossSectionModel { set { crossSectionModelBacking = value; } }
		public FrameViewModel frame { set { frameBacking = value; } }
		public ixsavo.model.design.report_formatting? beamPaletteFormat {set{ beamPaletteFormatBacking = value; }}
	}
}
