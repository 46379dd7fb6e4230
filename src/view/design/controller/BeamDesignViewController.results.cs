using System;
using System.Collections.Generic;
using limitstate_shared.limitstate_shared.elements;

namespace ixsavo.view.design.controller
{
	/// <summary>The values the results give the screen's elements (the results broadcast writes them).</summary>
	partial class BeamDesignViewController
	{
		/// <summary>The values the results give the screen's elements, by element and value name (the element none: the design's).</summary>
		public readonly Dictionary<(string element, string attribute), object> uiElementValues = new Dictionary<(string, string), object>();
		/// <summary>The values changed: the sender and the command they were updated under.</summary>
		public Action<object, string> onUiElementValuesPropagated;

		public void updateUiElementValue(string element, string attribute, object value) => uiElementValues[(element, attribute)] = value;

		/// <summary>The design's values by name; propagated to the listeners unless told not to.</summary>
		public void updateUiElementValues<T>(IDictionary<string, T> values, bool propagate = true)
		{
			foreach (var (name, value) in values ?? new Dictionary<string, T>()) updateUiElementValue(DesignElementIds.none, name, value);
			if (propagate) onUiElementValuesPropagated?.Invoke(this, null);
		}

		/// <summary>The elements' values where the ruler stands, propagated to the listeners under the command.</summary>
		public void updateUiElementValuesAndPropagate(object sender, List<horizontal_ruler_result_element> elements, string command)
		{
			foreach (var e in elements) updateUiElementValue(e.elementId, e.attributeId, e.values);
			onUiElementValuesPropagated?.Invoke(sender, command);
		}
	}
}
