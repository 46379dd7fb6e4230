using beamer.model.crosssection;
using ixsavo.model.design;

namespace ixsavo.view.design.controller
{
	/// <summary>The design the screen shows, if any: as the section editor reads and writes it, its section (the floor's) and
	/// the section's turn; as the result pages read it, the design itself.</summary>
	record beam_design
	{
		public BeamAnalysisModel design { get; init; }
		public beam_floor floor { get; init; }
		public int? orientation { get; init; }

		public bool isEmpty => design == null;
		public bool isPresent => design != null;
		public BeamAnalysisModel get() => design;
		public static implicit operator jalrofen.view.optional<BeamAnalysisModel>(beam_design d) =>
			new jalrofen.view.optional<BeamAnalysisModel> { hasValue = d?.design != null, value = d?.design };
	}

	record beam_floor
	{
		public CrossSectionModel crossSection { get; init; }
	}

	partial class BeamDesignViewController
	{
		/// <summary>The section the section editor edits: the library shape the design names, else the custom section made for it (none: a section known only by its area and moment of inertia).</summary>
		public CrossSectionModel sectionModel => model.design is BeamAnalysisFile { crossSection.reference.designationId: { } id }
			? System.Array.Find(beamer.db.SectionSearchService.instance?.search(id) ?? [], shape => shape.designationId == id)?.model
			: model.design?.cross_section_code_defined;

		public beam_design beamDesign => new beam_design { design = model.design, floor = new beam_floor { crossSection = sectionModel }, orientation = model.design == null ? null : model.cross_section_rotation };

		/// <summary>The section editor's design: its section, turned, becomes the design's custom section, through the history.</summary>
		public void authorBeamDesign(beam_design design) =>
			editController.handleCustomCrossSectionDimensions(null, design.floor.crossSection, design.orientation ?? model.cross_section_rotation, true);

		/// <summary>The modal scope shown over the design screen while a value is typed in place (a text field), and what ends it.</summary>
		public jalrofen.app.scope.ViewSwappingScope modalScope { get; private set; }

		public void presentModalScopeWithController(jalrofen.app.scope.ViewSwappingScope scope, out System.Action control)
		{
			modalScope = scope;
			control = () => { if (modalScope == scope) modalScope = null; };
		}
	}
}
