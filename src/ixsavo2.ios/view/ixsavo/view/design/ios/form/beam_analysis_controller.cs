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

namespace ixsavo.view.design.controller
{
	struct full_computation_update
	{
		public ixsavo.model.calculation.minimal_beam_setup_model input { private get; set; }
		public ixsavo.model.calculation.full_results fullResults { private get; set; }
		public ixsavo.model.calculation.horizontal_pointer_results? rulerResults { private get; set; }
		public (aldador.load_combination combination, ixsavo.model.calculation.full_results results, ixsavo.model.calculation.minimal_beam_setup_model input)[] loadSituations { private get; set; }
		public ixsavo.model.design.loads.LoadModel[] additionalLoads { private get; set; }
		public Dictionary< string, ixsavo.model.solver.constraint_results > reactions { private get; set; }
	}

	struct design_calculation_state
	{
		public ixsavo.model.calculation.minimal_beam_setup_model? input { private get; set; }
		public ixsavo.model.calculation.full_results? full { private get; set; }
		public ixsavo.view.design.cross_section_calc_state? cross_section_calc_state { private get; set; }
		public (ixsavo.model.plots.shear_moment_deflection_plots resultant, ixsavo.model.plots.shear_moment_deflection_plots[] situations)? resultant_plot_values { private get; set; }
	}
}
