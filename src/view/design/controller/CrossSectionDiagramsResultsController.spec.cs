namespace ixsavo.view.design.controller
{
	/// <summary>The cross-section diagrams' axes: the keys of the scripts that drive them and their extents.</summary>
	partial class CrossSectionDiagramsResultsController
	{
		public string autoXScriptKeyForActiveControl { get; set; }
		public string autoYScriptKeyForActiveControl { get; set; }
		public diagram_spec autoXDiagramSpec { get; set; }
		public diagram_spec autoYDiagramSpec { get; set; }

		/// <summary>The values an axis spans.</summary>
		public struct diagram_spec
		{
			public double minValue, maxValue;
		}
	}
}
