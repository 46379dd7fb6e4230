/*
 * Carries which design and material a material-editing view works on: an optional frame reference,
 * the design's collection and id, the material id and a palette flag. Only designId can be read
 * from outside the struct; the other properties have private getters.
 */
using beamer.model.render;

using ixsavo.model.design.material;
using ixsavo.view.controller;
using ixsavo.view.crosssections;
using ixsavo.view.design;

using cavorite;

using jalrofen;
using jalrofen.document;
using jalrofen.drawing;
using jalrofen.ios.dialogs;
using jalrofen.ios.view;
using jalrofen.vectors;
using jalrofen.view;
using jalrofen.view.dialogs;

using aldador;
using limitstate.design;

using ixsavo.model.calculation;
using ixsavo.model.config;
using ixsavo.model.design;
using ixsavo.model.design.calculations;
using ixsavo.model.design.factored;
using ixsavo.model.design.loads;
using ixsavo.model.solver;
using ixsavo.view.config;
using ixsavo.view.limitstate;
using ixsavo.view.results.plots;
using ixsavo.view.results.tables;

using UIKit;

namespace ixsavo.view.material
{
	struct material_activity_context
	{
		public (string userName, string collection, string designId)? frameId { private get; set; }

		public (string collection, string designId) designId { get; set; }

		public string materialId { private get; set; }

		public bool isPalette { private get; set; }
	}
}
