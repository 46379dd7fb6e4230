using System;
using ixsavo.model.calculation;
using ixsavo.view.design.plot;
using ixsavo.view.min.plot;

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

		/// <summary>The controller of the diagrams (this one): the pointer's overlay on the beam's force diagrams, and the section's analysis there.</summary>
		public BeamDesignViewController beamDiagramController => this;
		public beam_diagram_plots plot => new beam_diagram_plots { beam_forces_overlay = horizontalPointer.makeOverlayDiagramPointCollection() };

		/// <summary>The section's analysis at the pointer changed (the pointer moved): the results panel's pages follow it.</summary>
		public void notifyCrossSectionAnalysisHasChanged() => onCrossSectionAnalysisChanged?.Invoke(horizontalPointer);
		public Action<horizontal_pointer_results?> onCrossSectionAnalysisChanged;

		/// <summary>The design changed (true: its model, not only its view): the result pages' diagrams follow it.</summary>
		public readonly owner_handlers<bool> onModelChange = new owner_handlers<bool>();
		/// <summary>The line marked on the diagrams changed: the pages redraw their diagrams.</summary>
		public readonly owner_handlers<diagram_list_line> onDrawingHoverChange = new owner_handlers<diagram_list_line>();

		/// <summary>The line the user marked on a diagram (none: none is).</summary>
		public diagram_list_line SelectedVisualLine { get; set; }

		/// <summary>The views take their props again: the pages' diagrams for the line marked now, and the design screen.</summary>
		public void invalidateAndRevalidateProps()
		{
			onDrawingHoverChange.invoke(SelectedVisualLine);
			model.triggerRedraw();
		}

		/// <summary>Back to the design itself: its results page closes.</summary>
		public void showDesignHome() => closeResultsPage?.Invoke();

		/// <summary>The beam design the screen shows (its file).</summary>
		public ixsavo.model.design.BeamAnalysisFile design => model.design as ixsavo.model.design.BeamAnalysisFile;

	}

	/// <summary>Handlers by their owner (a view that comes and goes, and its handlers with it), told in turn.</summary>
	class owner_handlers<T>
	{
		readonly System.Runtime.CompilerServices.ConditionalWeakTable<object, handler_list<T>> lists = new System.Runtime.CompilerServices.ConditionalWeakTable<object, handler_list<T>>();

		public handler_list<T> this[object owner] => lists.GetValue(owner, _ => new handler_list<T>());

		public void invoke(T value)
		{
			foreach (var list in lists) list.Value.invoke(value);
		}
	}

	class handler_list<T>
	{
		readonly System.Collections.Generic.List<Action<T>> handlers = new System.Collections.Generic.List<Action<T>>();

		public void append(Action<T> handler) => handlers.Add(handler);

		public void invoke(T value)
		{
			foreach (var handler in handlers.ToArray()) handler(value);
		}
	}

	/// <summary>The diagrams' plots: the pointer's points on the beam's force diagrams.</summary>
	class beam_diagram_plots
	{
		public ixsavo.view.min.plot.diagram_point_collection beam_forces_overlay;
	}
}
