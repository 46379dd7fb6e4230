using System;
using ixsavo.model.calculation;
using ixsavo.view.design.plot;

namespace ixsavo.view.design.controller
{
	/// <summary>The controller's side of the diagrams: the one selected, and where the ruler stands.</summary>
	partial class BeamDesignViewController
	{
		public DiagramView selectedDiagram { get; private set; }

		/// <summary>The diagram's " > " button: selects it and opens its results page or, selected again, unselects it and closes the page.</summary>
		public void onDiagramSelected(DiagramView diagram)
		{
			selectedDiagram?.setSelected(false);
			selectedDiagram = ReferenceEquals(selectedDiagram, diagram) ? null : diagram;
			selectedDiagram?.setSelected(true);
			showSelectedDiagramResultsPage();
		}

		/// <summary>Opens the selected diagram's results page, or closes the page when none is selected.</summary>
		partial void showSelectedDiagramResultsPage();

		/// <summary>The diagrams' update made of each calculation's results, and the latest one (for views shown later).</summary>
		public Action<ixsavo.view.min.plot.diagrams_update> onDiagramsUpdate;
		public ixsavo.view.min.plot.diagrams_update? latestDiagramsUpdate { get; set; }

		horizontal_pointer_results? pointer;
		/// <summary>Where the ruler stands along the diagrams: the results broadcast hands on what the design gives there.</summary>
		public horizontal_pointer_results? horizontalPointer { get => pointer; set { pointer = value; resultsBroadcastController?.onRulerMoved(value); } }
		public BeamDesignViewController designModeController => this;
	}
}
