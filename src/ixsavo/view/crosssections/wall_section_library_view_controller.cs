using beamer.model.render;

using ixsavo.model.config;
using ixsavo.model.design;
using ixsavo.view.applications;
using ixsavo.view.config;
using ixsavo.view.controller;
using ixsavo.view.crosssections;
using ixsavo.view.design;
using ixsavo.view.materials;
using ixsavo.view.my_model;

using cavorite;

using jalrofen;
using jalrofen.control;
using jalrofen.drawing;
using jalrofen.vectors;
using jalrofen.ios.view;
using jalrofen.ios.dialogs;
using jalrofen.view;
using jalrofen.view.dialogs;
using jalrofen.model.render;

using limitstate.design;

using ixsavo.model.calculation;
using ixsavo.model.design.calculations;
using ixsavo.model.design.factored;
using ixsavo.model.design.loads;
using ixsavo.model.solver;
using ixsavo.view.limitstate;
using ixsavo.view.results.plots;
using ixsavo.view.results.tables;

using UIKit;

namespace ixsavo.view.crosssections
{
	public struct cross_sections_library_context
	{
		public (string userName, string collection, string designId)? frameId { private get; set; }

		public (string collection, string designId) designId { private get; set; }

		public string revisionId { private get; set; }

		public string designationId { private get; set; }

		public bool isPalette { private get; set; }
	}
}
