using ixsavo.view.design.editor;

namespace ixsavo.view.design.controller
{
	partial class BeamDesignViewController
	{
		/// <summary>The design's plots as an embedded design view (a frame member's) shows or hides them: its analysis and its template's.</summary>
		public readonly design_plot analysisPlot = new design_plot(), templatePlot = new design_plot();
	}
}

namespace ixsavo.view.design.editor
{
	/// <summary>A plot of a design: shown or hidden, what it plots (tagged with its design) and along which axis.</summary>
	class design_plot
	{
		public bool Hidden;
		public object CompositeTag;
		public object analysis;
		public object baseAxis;
	}

	/// <summary>The design a plot stands for, and whether its analysis is on.</summary>
	class DesignTag
	{
		public design_tag_base baseDesign;
	}

	class design_tag_base
	{
		public design_tag_analysis analysis;
	}

	class design_tag_analysis
	{
		public analysis_modality modality;
	}

	enum analysis_modality { enabled, disabled }
}
