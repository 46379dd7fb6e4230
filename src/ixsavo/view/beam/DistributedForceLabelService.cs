using jalrofen.vectors;
using ixsavo.model.design.loads;
using ixsavo.view.beam.loads;
using jalrofen.drawing;
using beamer.model.render;
using ixsavo.view.beam.support;
using ixsavo.view.numpad;
using ixtaro.numerics;
using jalrofen.math;
using jalrofen.system;

namespace ixsavo.view.beam.controller
{
	class DistributedForceLabelService
	{
		/// <summary>
		/// A flipped load (position1 right of position2) shows its start on the right: the Position1 marker then
		/// reads and writes position2 and the other way round. PositionZ is the load's middle.
		/// </summary>
		static MarkerType unflipped(MarkerType viewMode, bool isFlippedState) =>
			!isFlippedState ? viewMode : viewMode == MarkerType.Position1 ? MarkerType.Position2 : viewMode == MarkerType.Position2 ? MarkerType.Position1 : viewMode;

		public void readFromModel(NumpadState ModelState, LoadModelEx m, MarkerType viewMode, value_with_units beamLengthWUnits, bool isFlippedState)
		{
			// PositionZ is the midpoint in position1's units: positions 2 and 6 read as 4.
			var value = unflipped(viewMode, isFlippedState) switch {
				MarkerType.Position1 => m.position1,
				MarkerType.Position2 => m.position2,
				MarkerType.Magnitude2 => m.magnitude2,
				MarkerType.PositionZ => value_with_units.fromDouble((m.position1.value + m.position2.convertTo(m.position1.units).value) / 2, m.position1.units),
				_ => m.magnitude1,
			};
			ModelState._value = value.value;
			ModelState.units = value.units;
			// Position markers are capped at the beam length. Magnitudes and PositionZ have no
			// maximum.
			ModelState.MaxValue = viewMode == MarkerType.Position1 || viewMode == MarkerType.Position2 ? beamLengthWUnits : (value_with_units?)null;
		}

		public void writeToModel(LoadModelEx m, MarkerType viewMode, double value, unit_info units, value_with_units beamLength, bool isFlippedState)
		{
			var written = value_with_units.fromDouble(value, units);
			switch (unflipped(viewMode, isFlippedState)) {
				case MarkerType.Position1: m.position1 = written; break;
				case MarkerType.Position2: m.position2 = written; break;
				case MarkerType.Magnitude2: m.magnitude2 = written; break;
				case MarkerType.PositionZ:
					// moves the load, keeping its length
					var half = (m.position2.convertTo(units).value - m.position1.convertTo(units).value) / 2;
					m.position1 = value_with_units.fromDouble(value - half, units);
					m.position2 = value_with_units.fromDouble(value + half, units);
					break;
				default: m.magnitude1 = written; break;
			}
		}

		/// <summary>Orders the markers from left to right on the screen: Position1's marker first unless the load is flipped.</summary>
		public void sortMarkers(IBeamObjectLabelController[] ret, bool? persistentIsFlipped)
		{
			// Reverses the array in place.
			if (persistentIsFlipped == true) System.Array.Reverse(ret);
		}
	}
}
