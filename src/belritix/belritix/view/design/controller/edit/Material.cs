/*
 * Static handlers for the material card. Elastic modulus and weight density go through Units.write
 * with their quantity and the material card's ids. Other optional fields go through Units.writeRaw
 * with a caller's setter that turns the current material and the new value into a replacement
 * material. All run inside confirmCommitEditCommands and end with propagate, which calls
 * propgagateParametersChanged; none commits an undo step itself.
 */
using ixtaro.numerics;
using ixsavo.view.design.materialcard;
using ixsavo.view.design.drivers;
using ixsavo.model.design;
using System;

namespace ixsavo.view.design.controller.edit
{
	static class Material
	{
		public static void applyElasticModulus( BeamDesignViewController controller, ixtaro.numerics.value_with_units value, MaterialCard materialCard )
		{
			controller.confirmCommitEditCommands( "Edit Elastic Modulus", () => {
				var modelE = controller.parameters.E;

				Units.write(
					controller,
					modelE,
					value,
					quantity.pressure,
					v => { controller.parameters.E = v; },
					DesignElementIds.material_card,
					DesignBeamAttributesIds.elastic_modulus
				);

				Material.propagate( controller.parameters.design, controller, materialCard );
			} );
		}

		public static void applyWeightDensity( BeamDesignViewController controller, ixtaro.numerics.value_with_units value, MaterialCard materialCard )
		{
			controller.confirmCommitEditCommands( "Edit Weight Density", () => {
				var modelE = controller.parameters.materialWeightDensity;

				// Weight density is written as a pressure per distance.
				Units.write(
					controller,
					modelE,
					value,
					quantity.pressure_per_distance,
					v => { controller.parameters.materialWeightDensity = v; },
					DesignElementIds.material_card,
					DesignBeamAttributesIds.elastic_modulus
				);

				Material.propagate( controller.parameters.design, controller, materialCard );
			} );
		}

		public static void applyOptionalValue( BeamDesignViewController controller, ixtaro.numerics.value_with_units? value, Func<material_model,ixtaro.numerics.value_with_units?,material_model> setter, MaterialCard sender )
		{
			controller.confirmCommitEditCommands( "Edit Material", () => {
				Units.writeRaw(
					controller,
					controller.parameters.material,
					value,
					v => { 
						// The setter gets the material as it is at write time, and its result
						// replaces it whole.
						controller.parameters.material = setter( controller.parameters.material, v );
					}
				);

				Material.propagate( controller.parameters.design, controller, materialCard: sender );
			} );
		}

		static void propagate( BeamAnalysisModel model, BeamDesignViewController controller, MaterialCard materialCard )
		{
			controller.propgagateParametersChanged();
		}
	}
}
