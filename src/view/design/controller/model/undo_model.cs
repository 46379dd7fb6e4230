/*
 * Keeps a stack of states: save_point pushes the current state and starts a new one, and tryUndo
 * pops the last saved state back into current.
 */
using System.Collections.Generic;

namespace ixsavo.view.design.controller
{
	/// <summary>The view's own save points (selection and panel state) between the design's undo steps.</summary>
	class undo_model
	{
		public class state
		{
			public string name;
			public object loadsStuff;
		}

		readonly List<state> points = new List<state>();
		readonly List<state> redo = new List<state>();
		public state current { get; private set; } = new state();

		public void save_point(string name)
		{
			points.Add(current);
			redo.Clear();
			// loadsStuff carries over by reference, so the new point starts with what the old one
			// held.
			current = new state { name = name, loadsStuff = current.loadsStuff };
		}

		public void clear_redo() => redo.Clear();

		public bool tryUndo()
		{
			if (points.Count == 0) return false;
			redo.Add(current);
			// The replaced current state moves onto redo, and an empty stack returns false with
			// nothing changed.
			current = points[points.Count - 1];
			points.RemoveAt(points.Count - 1);
			return true;
		}
	}
}
