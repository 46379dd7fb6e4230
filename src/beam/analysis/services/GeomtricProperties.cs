/*
 * Turns a minimal beam setup into the section_properties that the strength checks read. When the
 * reference carries a designationId, it reads tabled values by key, in default units, from the
 * shape's source data. A missing tabled value falls back to the setup's area or moment of inertia
 * converted to SI, or to 0 or null.
 */
using beamer.geometric_properties;
using beamer.geometric_properties.strength.section;
using beamer.model.crosssection;
using jalrofen.drawing.primitives;
using jalrofen.drawing.shapes;
using jalrofen.error;
using ixtaro.numerics;
using numbers;
using ixsavo.crosssection;
using ixsavo.model.calculation;
using ixsavo.model.design;
using static beamer.geometric_properties.strength.section.simple_section_strength;
using static jalrofen.drawing.shapes.cartesianPointsFactory;
using Point = jalrofen.drawing.point;
using System.Linq;



namespace ixsavo.analysis
{
    internal static class GeometryAnalysis
    {
        private const int CROSS_SECTION_VERTICAL_GRID_SIZE = 600;
        private const int FAST_CROSS_SECTION_VERTICAL_GRID_SIZE = 20;

        /// <summary>
        /// The section and material properties the strength checks take (SI): the section's table row when the design
        /// refers to a shape the section database holds (turned a quarter, it is loaded about its minor axis), else only
        /// its area and moment of inertia.
        /// </summary>
        public static section_properties sectionProperties(minimal_beam_setup_model setup)
        {
            var reference = setup.crossSection?.reference;
            // Only a hit whose designationId equals id exactly is used; with no id, no search
            // instance or no match, shape is null and every p lookup returns null.
            var shape = reference?.designationId is { } id ? beamer.db.SectionSearchService.instance?.search(id).FirstOrDefault(s => s.designationId == id) : null;
            double? p(string key) => shape?.sourceData?.value(key)?.ValueInDefaultUnits;
            double? si(value_with_units? v) => v is { } x ? ixsavo.calculation.BeamSolverModelAdapter.si(x) : null;
            var (A, I, m) = (p("area") ?? si(setup.crossSection?.area) ?? 0, si(setup.crossSection?.momentOfInertia) ?? 0, setup.material);
            var (d, tf) = (p("depth"), p("flange_thickness"));
            // Rotation divided by 90 is rounded half to even, so 135 and 225 both give true, 90
            // and -90 give false. A radius fallback is sqrt(I/A), infinite or NaN when A is 0. h
            // needs both depth and tf: 0.3 and 0.02 give 0.26.
            return new section_properties
            {
                type = shape?.calculation_type, symmetry = shape?.symmetry ?? default,
                loadedAboutMajorAxis = System.Math.Round((reference?.rotation ?? 0) / 90) % 2 == 0,
                gross_area = A,
                elastic_modulus_E = si(m?.elasticModulus) ?? 0, shear_modulus_G = si(m?.shearModulus),
                yield_stress_Fy = si(m?.yieldStrength), minimum_tensile_strength_Fu = si(m?.minimumTensileStrength),
                inertia_Ix = p("inertia_xx") ?? I, inertia_Iy = p("inertia_yy") ?? I,
                elastic_section_modulus_Sx = p("elastic_section_modulus_xx") ?? 0, elastic_section_modulus_Sy = p("elastic_section_modulus_yy") ?? 0,
                plastic_modulus_Zx = p("plastic_section_modulus_xx") ?? 0, plastic_modulus_Zy = p("plastic_section_modulus_yy") ?? 0,
                radius_of_gyration_r_xx = p("radius_of_gyration_xx") ?? System.Math.Sqrt(I / A),
                radius_of_gyration_r_yy = p("radius_of_gyration_yy") ?? System.Math.Sqrt(I / A),
                torsional_constant_J = p("torsional_constant"), warping_constant_C_w = p("warping_constant"),
                depth = d, full_flange_width_bf = p("flange_width"), b = p("flange_width"), flange_thickness_tf = tf, web_thickness_t_w = p("web_thickness"),
                h = d - 2 * tf, distance_between_flange_centroids_h0 = d - tf,
            };
        }
    }
}
