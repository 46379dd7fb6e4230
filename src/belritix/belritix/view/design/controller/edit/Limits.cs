/*
 * Static handlers for the design limits: design method, safety and resistance factors for shear,
 * flexure, tension yielding, tension rupture and compression, unbraced length, effective net area
 * factor, web stiffener distance and the K factors. Each runs inside
 * controller.confirmCommitEditCommands and stores the value through a setter lambda, given to
 * Units.writeRaw or, for the stiffener distance, to Units.write. Each ends with propagate. Only
 * setDesignMethod and the three K setters also commit an undo step themselves.
 */
using ixtaro.numerics;
using aldador;
using ixsavo.view.design.cards;
using ixsavo.view.design.drivers;

namespace ixsavo.view.design.controller.edit
{
	static class Limits
	{
		//--
		public static void setDesignMethod( BeamDesignViewController controller, string type )
		{
			controller.confirmCommitEditCommands( "Set Design Method", () => {
				// Only the exact strings LSD, ASD and NONE change the method. Anything else, such
				// as lsd, leaves it as it was, yet the commit and propagation still run.
				switch(type){
					case "LSD":
						controller.parameters.design_method = design_method.DESIGN_LSD;
						break;
					case "ASD":
						controller.parameters.design_method = design_method.DESIGN_ASD;
						break;
					case "NONE":
						controller.parameters.design_method = design_method.DESIGN_NONE;
						break;
				}
				controller.parameters.commit_undoable_change();
				// Passes no sender.
				Limits.propagate( null, controller );
			} );
		}

		//--
		public static void setShearSafetyFactor( ShearCard sender, BeamDesignViewController controller, ixtaro.numerics.value_with_units? value  )
		{
			controller.confirmCommitEditCommands( "Edit Shear Safety Factor", () => {
				// The current factor goes in beside the new value and the setter stores the
				// result. No undo step is committed here, unlike the K setters.
				Units.writeRaw(
					controller,
					controller.parameters.shear_option.safety_factor,
					value,
					v => { controller.parameters.shear_option.safety_factor = v; }
				);

				Limits.propagate( sender, controller );
			} );
		}

		public static void setShearResistanceFactor( ShearCard sender, BeamDesignViewController controller, ixtaro.numerics.value_with_units? value  )
		{
			controller.confirmCommitEditCommands( "Edit Shear Resistance Factor", () => {

				// Same steps for the shear resistance factor.
				Units.writeRaw(
					controller,
					controller.parameters.shear_option.resistance_factor,
					value,
					(v) => { controller.parameters.shear_option.resistance_factor = v; }
				);

				Limits.propagate( sender, controller );
			} );
		}

		//--
		public static void setFlexureSafetyFactor( jalrofen.apps.view.PropsReceiver sender, BeamDesignViewController controller, ixtaro.numerics.value_with_units? value  )
		{
			controller.confirmCommitEditCommands( "Edit Flexure Safety Factor", () => {

				// Flexure factors take any PropsReceiver as sender, not just a shear card.
				Units.writeRaw(
					controller,
					controller.parameters.flexure_option.safety_factor,
					value,
					v => { controller.parameters.flexure_option.safety_factor = v; }
				);

				Limits.propagate( sender, controller );
			} );
		}

		public static void setFlexureResistanceFactor( jalrofen.apps.view.PropsReceiver sender, BeamDesignViewController controller, ixtaro.numerics.value_with_units? value  )
		{
			controller.confirmCommitEditCommands( "Edit Flexure Resistance Factor", () => {

				Units.writeRaw(
					controller,
					controller.parameters.flexure_option.resistance_factor,
					value,
					v => { controller.parameters.flexure_option.resistance_factor = v; }
				);

				Limits.propagate( sender, controller );
			} );
		}

		//--
		public static void setTensionYieldingSafetyFactor( jalrofen.apps.view.PropsReceiver sender, BeamDesignViewController controller, ixtaro.numerics.value_with_units? value  )
		{
			controller.confirmCommitEditCommands( "Edit Tension Yield Safety Factor", () => {

				// The tension setters reach their factor through the limit's Value, both when
				// passing the old value and when writing the new one.
				Units.writeRaw(
					controller,controller.parameters.tension_limits.tension_yielding_limit.Value.safety_factor,
					value,
					v => { controller.parameters.tension_limits.tension_yielding_limit.Value.safety_factor = v; }
				);

				Limits.propagate( sender, controller );
			} );
		}

		public static void setTensionYieldingResistanceFactor( jalrofen.apps.view.PropsReceiver sender, BeamDesignViewController controller, ixtaro.numerics.value_with_units? value  )
		{
			controller.confirmCommitEditCommands( "Edit Tension Yield Resistance Factor", () => {

				Units.writeRaw(
					controller,
					controller.parameters.tension_limits.tension_yielding_limit.Value.resistance_factor,
					value,
					v => { controller.parameters.tension_limits.tension_yielding_limit.Value.resistance_factor = v; }
				);

				Limits.propagate( sender, controller );
			} );
		}

		public static void setTensionRuptureSafetyFactor( jalrofen.apps.view.PropsReceiver sender, BeamDesignViewController controller, ixtaro.numerics.value_with_units? value  )
		{
			controller.confirmCommitEditCommands( "Edit Tension Rupture Safety Factor", () => {

				// Rupture factors are written on tension_rupture_limit, the same limit that holds
				// the effective net area factor below.
				Units.writeRaw(
					controller,
					controller.parameters.tension_limits.tension_rupture_limit.Value.safety_factor,
					value,
					v => { controller.parameters.tension_limits.tension_rupture_limit.Value.safety_factor = v; }
				);

				Limits.propagate( sender, controller );
			} );
		}

		public static void setTensionRuptureResistanceFactor( jalrofen.apps.view.PropsReceiver sender, BeamDesignViewController controller, ixtaro.numerics.value_with_units? value  )
		{
			controller.confirmCommitEditCommands( "Edit Tension Rupture Resistance Factor", () => {

				Units.writeRaw(
					controller,
					controller.parameters.tension_limits.tension_rupture_limit.Value.resistance_factor,
					value,
					v => { controller.parameters.tension_limits.tension_rupture_limit.Value.resistance_factor = v; }
				);

				Limits.propagate( sender, controller );
			} );
		}

		//--
		public static void setCompressionSafetyFactor( jalrofen.apps.view.PropsReceiver sender, BeamDesignViewController controller, ixtaro.numerics.value_with_units? value )
		{
			controller.confirmCommitEditCommands( "Edit Compression Safety Factor", () => {

				// Compression factors sit on compression_limits beside the unbraced length and the
				// K values.
				Units.writeRaw(
					controller,
					controller.parameters.compression_limits.safety_factor,
					value,
					v => { controller.parameters.compression_limits.safety_factor = v; }
				);

				Limits.propagate( sender, controller );
			} );
		}

		public static void setCompressionResistanceFactor( jalrofen.apps.view.PropsReceiver sender, BeamDesignViewController controller, ixtaro.numerics.value_with_units? value ){
			controller.confirmCommitEditCommands( "Edit Compression Resistance Factor", () => {

				Units.writeRaw(
					controller,
					controller.parameters.compression_limits.resistance_factor,
					value,
					v => { controller.parameters.compression_limits.resistance_factor = v; }
				);

				Limits.propagate( sender, controller );
			} );
		}

		//--
		public static void setUnbracedLengthValueWrite( jalrofen.apps.view.PropsReceiver sender, BeamDesignViewController controller, ixtaro.numerics.value_with_units? value  )
		{
			controller.confirmCommitEditCommands( "Edit Unbraced Length", () => {
				Units.writeRaw(
					controller,
					controller.parameters.compression_limits.unbraced_length,
					value,
					v => { controller.parameters.compression_limits.unbraced_length = v; }
				);

				// K is solved after the new unbraced length is stored and before propagation, so
				// the propagated state carries the recomputed K.
				controller.solveKFactor();
				Limits.propagate( sender, controller );
			} );
		}

		//--
		public static void setEffectiveNetAreaFactor( jalrofen.apps.view.PropsReceiver sender, BeamDesignViewController controller, ixtaro.numerics.value_with_units? value  )
		{
			controller.confirmCommitEditCommands( "Edit Effective Net Area Factor", () => {
				// Written on the tension rupture limit, beside its safety and resistance factors.
				Units.writeRaw(
					controller,
					controller.parameters.tension_limits.tension_rupture_limit.Value.effective_net_area_factor,
					value,
					v => { controller.parameters.tension_limits.tension_rupture_limit.Value.effective_net_area_factor = v; }
				);

				Limits.propagate( sender, controller );
			} );
		}

		public static void setStiffenerClearDistance( ShearCard sender, BeamDesignViewController controller, ixtaro.numerics.value_with_units? value  ) {
			controller.confirmCommitEditCommands( "Edit Web Stiffener Clear Distance", () => {
				// Unlike the other limits, this one goes through Units.write as a distance, with
				// the web stiffener card's element and attribute ids.
				Units.write(
					controller,
					controller.parameters.shear_option.stiffener_a,
					value,
					quantity.distance,
					v => { controller.parameters.shear_option.stiffener_a = v; },
					DesignElementIds.web_stiffeners_card,
					DesignBeamAttributesIds.clear_distance
				);

				Limits.propagate( sender, controller );
			} );
		}

		//--
		public static ixtaro.numerics.value_with_units maxKValue{
			// A new value of 2.1 with default units on every read.
			get { return value_with_units.fromDouble( 2.1d, default ); }
		}

		public static void setKx( jalrofen.apps.view.PropsReceiver sender, BeamDesignViewController controller, ixtaro.numerics.value_with_units? value  )
		{
			controller.confirmCommitEditCommands( "Edit Kx", () => {
				Units.writeRaw(
					controller,
					controller.parameters.compression_limits.kx,
					value,
					v => { controller.parameters.compression_limits.kx = v; }
				);
				// Typing any K sets the method to manual before the undo step is committed.
				controller.parameters.k_method = limits.k_method.manual;
				controller.parameters.commit_undoable_change();
				Limits.propagate( sender, controller );
			} );
		}

		public static void setKy( jalrofen.apps.view.PropsReceiver sender, BeamDesignViewController controller, ixtaro.numerics.value_with_units? value  )
		{
			controller.confirmCommitEditCommands( "Edit Ky", () => {
				Units.writeRaw(
					controller,
					controller.parameters.compression_limits.ky,
					value,
					v => { controller.parameters.compression_limits.ky = v; }
				);
				// Ky follows the same steps as Kx.
				controller.parameters.k_method = limits.k_method.manual;
				controller.parameters.commit_undoable_change();
				Limits.propagate( sender, controller );
			});
		}

		public static void setKz( jalrofen.apps.view.PropsReceiver sender, BeamDesignViewController controller, ixtaro.numerics.value_with_units? value  )
		{
			controller.confirmCommitEditCommands( "Edit Kz", () => {
				Units.writeRaw(
					controller,
					controller.parameters.compression_limits.kz,
					value,
					v => { controller.parameters.compression_limits.kz = v; }
				);
				// Kz follows the same steps as Kx.
				controller.parameters.k_method = limits.k_method.manual;
				controller.parameters.commit_undoable_change();
				Limits.propagate( sender, controller );
			} );
		}

		//--
		static void propagate( jalrofen.apps.view.PropsReceiver sender, BeamDesignViewController controller )
		{
			// Each handler's propagation comes down to this one call.
			controller.propgagateParametersChanged();
		}
	}
}
