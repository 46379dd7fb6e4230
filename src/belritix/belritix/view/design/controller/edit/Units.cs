using System;

namespace ixsavo.view.design.controller.edit
{
	/// <summary>
	/// Writes a value entered in a card to the design when it differs from the design's. The design keeps values in the units
	/// they are entered in; the quantity and the ids name what the value is and the card element it was entered in.
	/// </summary>
	static class Units
	{
		public static void write<T>(BeamDesignViewController controller, T current, T value, quantity quantity, Action<T> setter, string elementId, string attributeId) =>
			writeRaw(controller, current, value, setter);

		public static void writeRaw<T, V>(BeamDesignViewController controller, T current, V value, Action<V> setter)
		{
			if (!Equals(current, value)) setter(value);
		}
	}
}
