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
		public void readFromModel(NumpadState ModelState, LoadModelEx m, MarkerType viewMode, value_with_units beamLengthWUnits, bool isFlippedState)
		{
		}

		public void writeToModel(LoadModelEx m, MarkerType viewMode, double value, unit_info units, value_with_units beamLength, bool isFlippedState)
		{
		}

		public void sortMarkers(IBeamObjectLabelController[] ret, bool? persistentIsFlipped)
		{
		}
	}
}
