using beamer.model.plot;
using beamer.model.render;
using jalrofen;
using jalrofen.drawing;
using jalrofen.exporting;
using jalrofen.ios.config;
using jalrofen.ios.dialogs;
using jalrofen.ios.view;
using jalrofen.numerics;
using jalrofen.reportmaker;
using jalrofen.view;
using jalrofen.view.controller;
using jalrofen.view.controller.forms;
using jalrofen.view.controller.forms.arguments;
using jalrofen.view.controller.forms.popover;
using jalrofen.view.dialogs;
using jalrofen.view.forms;
using aldador;
using ixsavo.config;
using ixsavo.model.calculation;
using ixsavo.model.common;
using ixsavo.model.config;
using ixsavo.model.design;
using ixsavo.model.design.factored;
using ixsavo.model.design.loads;
using ixsavo.model.plots;
using ixsavo.model.solver;
using ixsavo.resources.animations;
using ixsavo.view.config;
using ixsavo.view.controller;
using ixsavo.view.crosssections;
using ixsavo.view.design;
using ixsavo.view.limitstate;
using ixsavo.view.plot;
using ixsavo.view.report;
using ixsavo.view.results.controller;
using System.Runtime.CompilerServices;
using jalrofen.ios;
using jalrofen.text;
using frame.model;
using ixsavo.model.config.quipment;
using ixsavo.model.design.analysis;

namespace ixsavo.view.results
{
	struct results_activity_context
	{
		public string viewName { private get; set; }
		public string collection { private get; set; }
		public string designId { private get; set; }
		public string revisionId { private get; set; }
		public (string userName, string collection, string designId)? frameHandle { private get; set; }
	}
}
