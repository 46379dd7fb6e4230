using beamer.model.crosssection;
using ixtaro.numerics;
using ixsavo.model.design;

namespace ixsavo.view.design.controller.edit
{
	/// <summary>A custom section's design (setCustomShape): the section, turned, as a design of the app's format, named by a file.</summary>
	partial class DesignEditController
	{
		/// <summary>The format the custom section's design is named in.</summary>
		const string ixsavoFormat = "ixsavo";

		/// <summary>How the format reads a section turned by the degrees: its properties about the axes it bends about, the bending one first.</summary>
		static readonly System.Func<CrossSectionModel, int, beamer.model.calculation.computed_shape_property_results> ixsavoIO = (section, rotation) =>
			System.Math.Round( rotation / 90.0 ) % 2 != 0 ? section.getProperties( 1, 0 ) : section.getProperties( 0, 1 );

		/// <summary>The design of the section turned by the degrees: its geometry (SI), its turn and kind; a section brings no material (no elastic modulus).</summary>
		static beamer_design beamer_design_from_crosssection( CrossSectionModel section, int rotation, string filename,
			System.Func<CrossSectionModel, int, beamer.model.calculation.computed_shape_property_results> io )
		{
			var properties = io( section, rotation );
			return new beamer_design {
				name = filename,
				cross_section = new geometry_model {
					renderHint = section.renderHint,
					area = value_with_units.fromDouble( properties.area_props.area, AreaUnits.Meter.key ),
					momentOfInertia = value_with_units.fromDouble( properties.total.Ix, InertiaUnits.Meter.key ),
					reference = new cross_section_reference { rotation = rotation },
				},
			};
		}

		record beamer_design
		{
			public string name { get; init; }
			public geometry_model cross_section { get; init; }
			public value_with_units? elastic_modulus { get; init; }
		}
	}
}
