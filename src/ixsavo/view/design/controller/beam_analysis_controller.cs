/*
 * Turns the results of a multi-case beam analysis into the values the design screen shows. `of`
 * reads the full case's strength results for five checks (flexure, shear, tension, compression,
 * deflection), each as available strength, demand and ratio. From these it builds a demand_report
 * of the largest demands with their units, and three dictionaries keyed by check name for text,
 * numbers and pass flags. Live-load deflection comes from a separate, optional live-load
 * calculation. design_calculation_state keeps an analysis's optional input, results, cross-section
 * state and plots together.
 */
using beamer.model.render;
using ixsavo.config;
using ixsavo.model.design;
using ixsavo.model.design.factored;
using ixsavo.model.design.loads;
using ixsavo.model.design.material;
using ixsavo.model.design.serialization;
using ixsavo.view.config;
using ixsavo.view.crosssections;
using ixsavo.view.limitstate;
using System.Collections.Generic;
using jalrofen.geometry;
using jalrofen.geometry.factories;
using jalrofen.view.css;
using jalrofen.drawing;
using Cavorite.cgeom;
using SvgContent = jalrofen.drawing.SvgContent;
using jalrofen.numerics;
using aldador;
using ixsavo.model.calculation;
using ixsavo.model.common;
using ixsavo.model.design.analysis;
using ixsavo.model.solver;
using jalrofen.vectors;
using ixsavo.view.common;
using beamer.model.common;
using ixsavo.model.config;
using jalrofen.ios;
using jalrofen.ios.view;
using jalrofen.ios.dialogs;
using jalrofen.view.controller;
using ixsavo.model.config.quipment;
using jalrofen.view.dialogs;
using jalrofen.view;
using ixsavo.model.design.units;
using UIKit;
using ixsavo.view.results.plots;
using my_model;
using jalrofen.vectors.analysis;
using ixsavo.model.design.calculations;
using ixsavo.model.plots;
using ixsavo.view.results.tables;
using ixsavo.view.theming;
using ixsavo.view.results.controller;
using ixsavo.view.design.controller;
using ixsavo.view.menu;
using asynchronous;
using ixsavo.model.design.factored.data;
using ixsavo.model.design.factored.commands;
using A = asynchronous;

using ixsavo.view.design;
using ixsavo.view.crosssections.controller;
using jalrofen.text;
using jalrofen.document;
using jalrofen.exporting;
using STD = jalrofen.text.json;
using ixsavo.model.priceList;
using jalrofen.pricecalculator;
using ixsavo.resources;
using System;
using System.Linq;
using ixsavo.val;
using ixtaro.numerics;

namespace ixsavo.view.design.controller
{
	/// <summary>
	/// A snapshot passed on after a calculation; `of` fills only fullResults, demand_report and
	/// results, so the other set-only members keep their defaults.
	/// </summary>
	struct full_computation_update
	{
		public ixsavo.model.calculation.minimal_beam_setup_model input { private get; set; }
		public ixsavo.model.calculation.full_results fullResults { private get; set; }
		public ixsavo.model.calculation.horizontal_pointer_results? rulerResults { private get; set; }
		public (aldador.load_combination combination, ixsavo.model.calculation.full_results results, ixsavo.model.calculation.minimal_beam_setup_model input)[] loadSituations { private get; set; }
		public ixsavo.model.design.loads.LoadModel[] additionalLoads { private get; set; }
		public Dictionary< string, ixsavo.model.solver.constraint_results > reactions { private get; set; }

		/// <summary>The largest demands the design's checks found (not a number where the beam could not be solved).</summary>
		public demand_report demand_report { get; set; }
		/// <summary>The checks' values, their ratios and whether they pass, by the check's name.</summary>
		public (Dictionary<string, string> strings, Dictionary<string, double> numbers, Dictionary<string, bool> evaluations) results { get; set; }

		/// <summary>
		/// The update a calculation gives: its results, the largest demands of its checks (the live-load deflection from the design
		/// under its live loads alone), and each check's available strength, demand and ratio, the ratio written, and whether it
		/// passes (not a number, "N/A" and not where the check gives none).
		/// </summary>
		public static full_computation_update of( ixsavo.calculation.beam_analysis_multi_case_results r, ixsavo.model.calculation.full_results? liveLoads )
		{
			var f = r.full;
			// Reads a strength result and gives NaN when the check produced none, so later steps
			// can tell a missing value from zero.
			double value( ixsavo.model.strength.strength_result s ) => s?.result ?? double.NaN;
			// Each check takes its available strength from the _s result, its demand from _IS and
			// its ratio from _ff. The demand_report below reads this array by position, so flexure
			// must stay at 0, shear at 1 and deflection at 4.
			var checks = new (string name, double available, double demand, double ratio)[] {
				("flexure", value( f.flexure_bending_s ), value( f.flexure_bending_IS ), value( f.flexure_bending_ff )),
				("shear", value( f.shear_s ), value( f.shear_IS ), value( f.shear_ff )),
				("tension", value( f.tension_s ), value( f.tension_IS ), value( f.tension_ff )),
				("compression", value( f.compression_s ), value( f.compression_IS ), value( f.compression_ff )),
				("deflection", value( f.deflection_fs ), value( f.deflection_IS ), value( f.deflection_ff )),
			};
			// Gives the largest absolute value in a vector, or 0 for a null or empty vector;
			// deflections of -0.012 and 0.004 m give 0.012.
			double largest( ixtaro.numerics.NumericVector v ) => v == null ? 0 : Enumerable.Range( 0, v.Count ).Select( i => Math.Abs( v[i].value ) ).DefaultIfEmpty( 0 ).Max();
			// NaN unless live-load results exist and are marked for display, so the live
			// deflection reads as not available rather than as zero.
			var live = liveLoads is { displayResults: true } l ? largest( l.plots.Deltas ) : double.NaN;
			// Moment is in newton-metres, shear in newtons and deflections in metres, and both
			// live-load measures take the same value. The text entry formats the ratio as a whole
			// percentage in the current culture, so 0.834 becomes 83 percent. The pass flag uses
			// ratio <= 1, so exactly 1 passes, while NaN compares false and fails. The number
			// dictionary holds 15 entries, three per check.
			return new full_computation_update {
				fullResults = f,
				demand_report = new demand_report {
					bending = new measure( checks[0].demand, MomentUnits.NewtonMeter.key ), shear = new measure( checks[1].demand, ForceUnits.Newton.key ),
					deflection = new measure( checks[4].demand, LengthUnits.Meter.key ),
					live_load_deflection = new measure( live, LengthUnits.Meter.key ), cambered_live_load_deflection = new measure( live, LengthUnits.Meter.key ), // the design has no camber
				},
				results = (
					checks.ToDictionary( c => c.name + "_ratio_text", c => double.IsNaN( c.ratio ) ? "N/A" : c.ratio.ToString( "P0" ) ),
					checks.SelectMany( c => new[] { (c.name + "_available", c.available), (c.name + "_demand", c.demand), (c.name + "_ratio", c.ratio) } ).ToDictionary( v => v.Item1, v => v.Item2 ),
					checks.ToDictionary( c => c.name + "_passes", c => c.ratio <= 1 )
				),
			};
		}
	}

	/// <summary>The largest demands of a design's checks: moment, shear and deflections.</summary>
	class demand_report
	{
		/// <summary>
		/// Each measure pairs a value with a unit key; any of them may hold NaN.
		/// </summary>
		public measure bending, shear, deflection, live_load_deflection, cambered_live_load_deflection;
	}

	/// <summary>
	/// Calculation state of one design; every member is nullable and can only be read inside the
	/// struct.
	/// </summary>
	struct design_calculation_state
	{
		public ixsavo.model.calculation.minimal_beam_setup_model? input { private get; set; }
		public ixsavo.model.calculation.full_results? full { private get; set; }
		public ixsavo.view.design.cross_section_calc_state? cross_section_calc_state { private get; set; }
		public (ixsavo.model.plots.shear_moment_deflection_plots resultant, ixsavo.model.plots.shear_moment_deflection_plots[] situations)? resultant_plot_values { private get; set; }
	}
}
