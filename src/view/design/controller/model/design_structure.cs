namespace ixsavo.view.design.controller
{
	/// <summary>What is drawn over the beam: its measuring tapes.</summary>
	class design_structure
	{
		public readonly tape_diagrams diagrams = new tape_diagrams();
	}
}
