using ixsavo.model.calculation;
using ixsavo.view.design.plot;

namespace ixsavo.view.design.controller
{
	/// <summary>The controller's side of the diagrams: the one selected, and where the ruler stands.</summary>
	partial class BeamDesignViewController
	{
		public DiagramView selectedDiagram { get; private set; }

		/// <summary>The diagram's " > " button: selects it or, selected again, unselects it.</summary>
		public void onDiagramSelected(DiagramView diagram)
		{
			selectedDiagram?.setSelected(false);
			selectedDiagram = ReferenceEquals(selectedDiagram, diagram) ? null : diagram;
			selectedDiagram?.setSelected(true);
		}

		/// <summary>Where the ruler stands along the diagrams.</summary>
		public horizontal_pointer_results? horizontalPointer { get; set; }
		public BeamDesignViewController designModeController => this;
	}
}
