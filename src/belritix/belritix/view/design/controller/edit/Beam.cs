/*
 * Static handlers for the beam card. Length and angle writes run inside confirmCommitEditCommands
 * and leave conversion and storage to Units.write with the matching quantity and UI element ids.
 * The weight toggle commits an undo step and propagates the change whichever way it goes.
 */
using beamer.model.shape;
using beamer.parsers;
using ixtaro.numerics;
using ixsavo.library.beams;
using ixsavo.model.design;
using ixsavo.view.basic;
using ixsavo.view.design.cards;
using ixsavo.view.models;
using ixsavo_curves_shared.model.grid;


namespace ixsavo.view.design.controller.edit
{
	static class Beam
	{
		//--
		public static void handleBeamLengthWrite( ixtaro.numerics.value_with_units value, BeamDesignViewController controller, BeamCard sender )
		{
			// Unlike the angle handler, the value here is not nullable.
			controller.confirmCommitEditCommands( "Edit Length", () => {
				Units.write(
					controller,
					controller.parameters.length_m,
					value,
					quantity.distance,
					v => controller.parameters.length_m = v,
					DesignElementIds.length,
					DesignBeamAttributesIds.length
				);
			} );
		}

		public static void handleBeamAngleWrite( ixtaro.numerics.value_with_units? value, BeamDesignViewController controller, BeamCard sender )
		{
			controller.confirmCommitEditCommands( "Edit Angle", () => {
				Units.write(
					controller,
					controller.parameters.angle,
					value,
					quantity.angle,
					v => controller.parameters.angle = v,
					DesignElementIds.angle,
					DesignBeamAttributesIds.angle
				);
			} );
		}

		/// <summary>
		/// Reads the weight flag rather than flipping it, so the card must already have written the
		/// new state. Both branches end with an undo step and propagation.
		/// </summary>
		public static void applyEnableWeightToggle( BeamDesignViewController controller, BeamCard sender )
		{
			if( controller.parameters.weight.enable )
			{
				// Enable the weight and update W and f accordingly
				controller.parameters.weight_enable_f();
				controller.parameters.commit_undoable_change();
				controller.propgagateParametersChanged();
			}
			else
			{
				// Disable the weight
				controller.parameters.weight.enable = false;
				controller.parameters.commit_undoable_change();
				controller.propgagateParametersChanged();
			}
		}
	}
}
