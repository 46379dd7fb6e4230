/*
 * Holds two small value types used when editing a beam design: one gathers what a cross-section
 * calculation produces, the other names the stored documents an edit works on. Every property has
 * a public setter and a private getter, so outside code can fill these values in but only code
 * inside each struct can read them back.
 */
using beamer.model.render;
using jalrofen;
using jalrofen.ios.config;
using jalrofen.ios.dialogs;
using jalrofen.ios.view;
using jalrofen.numerics;
using jalrofen.view;
using jalrofen.view.controller;
using jalrofen.view.controller.forms;
using jalrofen.view.controller.forms.arguments;
using jalrofen.view.controller.forms.popover;
using jalrofen.view.dialogs;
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
using ixsavo.view.config;
using ixsavo.view.controller;
using ixsavo.view.crosssections;
using ixsavo.view.design;
using ixsavo.view.limitstate;
using ixsavo.view.my_model;
using ixsavo.view.plot;
using ixsavo.view.results.controller;
using ixsavo.view.results.plots;
using ixsavo.view.results.tables;
using ixsavo.view.theming;
using UIKit;
using asynchronous;
using jalrofen.ios;
using jalrofen.text;
using jalrofen.document;
using jalrofen.view.tables;
using jalrofen.vectors;
using jalrofen.geometry;
using jalrofen.vectors.analysis;
using ixsavo.model.design.material;
using ixsavo.model.solver.section.wood;
using frame.model.file;
using jalrofen.app;
using System.Runtime.CompilerServices;
using static jalrofen.authoring.StringUtilities;
using jalrofen.exporting;
using beamer.model.plot;
using my_model;
using jalrofen.text.json;
using ixsavo.model.priceList;

namespace ixsavo.view.design
{
	/// <summary>
	/// State from a cross-section calculation: a simplified outline of the section, a vector of
	/// wrapper dimensions and a minimum beam length.
	/// </summary>
	struct cross_section_calc_state
	{
		/// <summary>
		/// Rasterized outline paths paired with their edges as point pairs; null until an outline
		/// is set.
		/// </summary>
		public (beamer.model.render.rasterized_path[] paths, (jalrofen.drawing.point, jalrofen.drawing.point)[] edges)? lowPolygonCrossSection { private get; set; }

		public jalrofen.vectors.Vector sectionWrapperDimensions { private get; set; }

		public ixtaro.numerics.value_with_units minimumBeamLength { private get; set; }
	}

	public struct edit_design_context
	{
		/// <summary>
		/// Optional triple of user name, collection and design id; null when not set.
		/// </summary>
		public (string userName, string collection, string designId)? externalFile { private get; set; }

		/// <summary>
		/// Optional collection and id of a frame document; null when not set.
		/// </summary>
		public (string collection, string designId)? frame { private get; set; }

		/// <summary>
		/// Unlike the two above it is not nullable, so every context names a beam design by
		/// collection and id.
		/// </summary>
		public (string collection, string designId) beamDesign { private get; set; }
	}
}
