/*
 * Writes calculation results into the beam design view's UI elements through the shared
 * controller. onFullCalculationUpdate sets the five demand maxima when a demand report is present,
 * signals a load-combination change and then pushes the result dictionaries.
 * onHorizontalRulerUpdate turns the results at the ruler into RULER elements: a minimum over
 * several strengths, the raw demands, optional maximum internal stress figures, one set per valid
 * location of the selected load combination, and the vertical internal stress maxima. The
 * controller property must be set before either handler runs, since both dereference it.
 */
using ixtaro.equations;
using ixtaro.numerics;
using aldador;
using limitstate_shared.limitstate_shared.elements;
using limitstate_shared.model.provider;
using ixsavo.model.calculation;
using ixsavo.model.equations;
using ixsavo.model.plots;
using ixsavo.model.safety;
using ixsavo.val;
using ixsavo.view.design.driver;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ixsavo.view.design.controller
{
	partial class ResultsBroadcastController
	{
		/// <summary>
		/// Set-only; both handlers read it without a null check.
		/// </summary>
		BeamDesignViewController _controller;

		public BeamDesignViewController controller
		{
			set
			{
				this._controller = value;
			}
		}

		public void onFullCalculationUpdate( jalrofen.view.IPortableView sender, full_computation_update update )
		{
			// Without a demand report the five maxima are not touched, while the dictionaries
			// below are still written.
			if( update.demand_report != null ) {
				_controller.updateUiElementValue( DesignElementIds.none, DesignBeamAttributesIds.demand_maximum_bending, update.demand_report.bending.value );
				_controller.updateUiElementValue( DesignElementIds.none, DesignBeamAttributesIds.demand_maximum_shear, update.demand_report.shear.value );
				_controller.updateUiElementValue( DesignElementIds.none, DesignBeamAttributesIds.demand_maximum_deflection, update.demand_report.deflection.value );
				_controller.updateUiElementValue( DesignElementIds.none, DesignBeamAttributesIds.demand_maximum_live_load_deflection, update.demand_report.live_load_deflection.value );
				_controller.updateUiElementValue( DesignElementIds.none, DesignBeamAttributesIds.demand_maximum_cambered_live_load_deflection, update.demand_report.cambered_live_load_deflection.value );
			}

			// The load combinations are signalled as changed before any result dictionary is
			// pushed.
			_controller.parameters.loadcombinations.fireChanged();
			// Everything else passes through this dictionary and propagates automatically.
			_controller.updateUiElementValues( update.results.strings );
			// Numbers pass false as the second argument, while strings and evaluations use the
			// overload's default.
			_controller.updateUiElementValues( update.results.numbers, false );
			_controller.updateUiElementValues( update.results.evaluations );
		}

		/// <summary>
		/// Both arguments are optional and handled apart: ruler results and the vertical internal
		/// stress maxima each update only their own elements, and with both null nothing is
		/// written.
		/// </summary>
		public void onHorizontalRulerUpdate( horizontal_pointer_results? r, max_internal_stress_vertical_plots? internal_stress_vertical_max ){
			if( r != null ) {
				// Read once here for the location lookup further down.
				var loadCombination = _controller.parameters.loadcombinations.data.selected;

				double flexural_shear = r.Value.flexural_shear.V.Value.value;
				double flexural_moment = r.Value.flexural.M.Value.value;
				double deflection = r.Value.deflection.y.Value.value;
				// Bearing and tension rupture start at positive infinity so that, when their lists
				// are null or empty, they can never be the minimum below.
				double bearing = double.PositiveInfinity;
				double buckling = r.Value.buckling_strength.P.value.value;
				double tension_r = double.PositiveInfinity;

				// Only the first entry of each list counts.
				if( r.Value.bearing_strengths != null && r.Value.bearing_strengths.Any() ) {
					bearing = r.Value.bearing_strengths[0].P.value.value;
				}
				if( r.Value.tension_rupture_strengths != null && r.Value.tension_rupture_strengths.Any() ) {
					tension_r = r.Value.tension_rupture_strengths[0].P.value.value;
				}

				// Worked example: shear 1.4, moment 0.9, deflection 2.0, buckling 1.2 and no
				// bearing or rupture entries give a minimum of 0.9, unless the internal stress
				// capacity added below is lower.
				var safetyList = new[] {
					flexural_shear,
					flexural_moment,
					deflection,
					bearing,
					tension_r,
					buckling
				}.ToList();

				var w = _controller.parameters.ruler.position_m;
				// Evaluated at the ruler position in metres. A null result leaves its capacity out
				// of the minimum and skips the internal stress batch further down.
				var max_internal_stress_results = _controller.parameters.evaluate_external_style_equations( EquationIdsIxsavo.max_internal_stress, w );
				if( max_internal_stress_results != null ) {
					safetyList.Add( max_internal_stress_results.capacity );
				}

				// The list always holds at least six entries, so Min never sees an empty sequence.
				var minimumSafetyFactor = safetyList.Min();

				// First batch: the minimum and the five raw demands at the ruler, each as a single
				// unlabeled number under the RULER group.
				_controller.updateUiElementValuesAndPropagate(this, new List<horizontal_ruler_result_element> {
					new horizontal_ruler_result_element(
						"RULER", "minimumSafetyFactor", new[] {
							new number_value_info( minimumSafetyFactor.unlabeled(), number_value_format.normal )
						}
					), new horizontal_ruler_result_element(
						"RULER", "demand_ruler_shear", new[] {
							new number_value_info( r.Value.flexural_shear.V.Value.value.unlabeled() , number_value_format.normal )
						}
					), new horizontal_ruler_result_element(
						"RULER", "demand_ruler_moment", new[] {
							new number_value_info( r.Value.flexural.M.Value.value.unlabeled() , number_value_format.normal )
						}
					), new horizontal_ruler_result_element(
						"RULER", "demand_ruler_deflection", new[] {
							new number_value_info( r.Value.deflection.y.Value.value.unlabeled() , number_value_format.normal )
						}
					), new horizontal_ruler_result_element(
						"RULER", "demand_ruler_cambered_live_load_deflection", new[] {
							new number_value_info( r.Value.cambered_live_load_deflection.y.Value.value.unlabeled() , number_value_format.normal )
						}
					), new horizontal_ruler_result_element(
						"RULER", "demand_ruler_live_load_deflection", new[] {
							new number_value_info( r.Value.live_load_deflection.y.Value.value.unlabeled() , number_value_format.normal )
						}
					)
				}, DesignEditCommands.update_demand_ruler_safety );

				// The safety ratio element carries two numbers, capacity then demand; demand and
				// capacity also get elements of their own.
				if( max_internal_stress_results != null ) {
				_controller.updateUiElementValuesAndPropagate(this, new List<horizontal_ruler_result_element> {
					new horizontal_ruler_result_element(
						"RULER", "max_internal_stress_safety_ratio", new[] {
							new number_value_info( max_internal_stress_results.capacity.unlabeled() , number_value_format.normal ),
							new number_value_info( max_internal_stress_results.demand.unlabeled() , number_value_format.normal )
						}
					), new horizontal_ruler_result_element(
						"RULER", "max_internal_stress_safety_demand", new[] {
							new number_value_info( max_internal_stress_results.demand.unlabeled() , number_value_format.normal )
						}
					), new horizontal_ruler_result_element(
						"RULER", "max_internal_stress_safety_capacity", new[] {
							new number_value_info( max_internal_stress_results.capacity.unlabeled() , number_value_format.normal )
						}
					)
				}, DesignEditCommands.update_demand_ruler_safety );
				}

				// Locations come from the equations data for the load combination read at the top.
				var locations_m = _controller.parameters.equations.data.locations_m(loadCombination);

				// A NaN location is skipped, but the suffix still uses i + 1, so names stay tied
				// to the location's index: locations 2.0, NaN, 4.0 give elements ending in _1 and
				// _3 only.
				for( var i = 0; i < locations_m.Count(); i ++ ){
					if( Double.IsNaN( locations_m[i] ) ) continue;

					// x is the ruler's x as a fraction of this location, so a ruler at 1.5 with a
					// location of 3.0 gives 0.5. Each value below keeps the units of the ruler
					// measure it comes from.
					var x = r.Value.point.x.Value.value / locations_m[i];
					_controller.updateUiElementValuesAndPropagate(this, new List<horizontal_ruler_result_element> {
						new horizontal_ruler_result_element(
							"RULER", String.Format( "demand_ruler_shear_{0}", i + 1 ), new[] {
								new number_value_info( new measure( r.Value.flexural_shear.V.Value.value.value * (1.0 - x ) + ( x ) * r.Value.flexural_shear.V.Value.value.value, r.Value.flexural_shear.V.Value.value.units ), number_value_format.normal )
							}
						), new horizontal_ruler_result_element(
							"RULER", String.Format( "demand_ruler_moment_{0}", i + 1 ), new[] {
								new number_value_info( new measure( r.Value.flexural.M.Value.value.value * (1.0 - x ) + ( x ) * r.Value.flexural.M.Value.value.value, r.Value.flexural.M.Value.value.units ), number_value_format.normal )
							}
						), new horizontal_ruler_result_element(
							"RULER", String.Format( "demand_ruler_deflection_{0}", i + 1 ), new[] {
								new number_value_info( new measure( r.Value.deflection.y.Value.value.value * (1.0 - x ) + ( x ) * r.Value.deflection.y.Value.value.value, r.Value.deflection.y.Value.value.units ), number_value_format.normal )
							}
						), new horizontal_ruler_result_element(
							"RULER", String.Format( "demand_ruler_cambered_live_load_deflection_{0}", i + 1 ), new[] {
								new number_value_info( new measure( r.Value.cambered_live_load_deflection.y.Value.value.value * (1.0 - x ) + ( x ) * r.Value.cambered_live_load_deflection.y.Value.value.value, r.Value.cambered_live_load_deflection.y.Value.value.units ), number_value_format.normal )
							}
						), new horizontal_ruler_result_element(
							"RULER", String.Format( "demand_ruler_live_load_deflection_{0}", i + 1 ), new[] {
								new number_value_info( new measure( r.Value.live_load_deflection.y.Value.value.value * (1.0 - x ) + ( x ) * r.Value.live_load_deflection.y.Value.value.value, r.Value.live_load_deflection.y.Value.value.units ), number_value_format.normal )
							}
						)
					}, DesignEditCommands.update_demand_ruler_safety );
				}
			}

			// Runs whether or not ruler results came in, and writes the horizontal and vertical
			// maxima with their demand and capacity as six separate elements.
			if( internal_stress_vertical_max != null ) {
				var m = internal_stress_vertical_max.Value;
				_controller.updateUiElementValuesAndPropagate(this, new List<horizontal_ruler_result_element> {
					new horizontal_ruler_result_element(
						"RULER", "demand_ruler_internal_stress_horizontal", new[] {
							new number_value_info( m.max_internal_stress_horizontal.Value.value.unlabeled() , number_value_format.normal )
						}
					), new horizontal_ruler_result_element(
						"RULER", "demand_ruler_internal_stress_vertical", new[] {
							new number_value_info( m.max_internal_stress_vertical.Value.value.unlabeled() , number_value_format.normal )
						}
					), new horizontal_ruler_result_element(
						"RULER", "demand_ruler_internal_stress_demand_horizontal", new[] {
							new number_value_info( m.max_internal_stress_horizontal.Value.demand.value.unlabeled() , number_value_format.normal )
						}
					), new horizontal_ruler_result_element(
						"RULER", "demand_ruler_internal_stress_capacity_horizontal", new[] {
							new number_value_info( m.max_internal_stress_horizontal.Value.capacity.value.unlabeled() , number_value_format.normal )
						}
					), new horizontal_ruler_result_element(
						"RULER", "demand_ruler_internal_stress_demand_vertical", new[] {
							new number_value_info( m.max_internal_stress_vertical.Value.demand.value.unlabeled() , number_value_format.normal )
						}
					), new horizontal_ruler_result_element(
						"RULER", "demand_ruler_internal_stress_capacity_vertical", new[] {
							new number_value_info( m.max_internal_stress_vertical.Value.capacity.value.unlabeled() , number_value_format.normal )
						}
					)
				}, DesignEditCommands.update_demand_ruler_safety );
			}
		}
	}
}
