using ixtaro.numerics;
using ixsavo.library.beams.model;

namespace ixsavo.model
{
    /// <summary>A custom section's measures, as the design shows them.</summary>
    static class CcmCalculations
    {
        public record crosssection_calculation_results(measure moment_of_inertia, measure weight_per_unit_length);

        /// <summary>The section's moment of inertia and its weight per unit length (its area: the material's density is the design's) in the user's units (the reference units where none are set).</summary>
        public static crosssection_calculation_results crosssection_calculations(ixsavo.model.design.geometry_model crossSection, jalrofen.config.LightweightUserUnitsFacade userUnits, string filename, bool reuseFile)
        {
            var units = userUnits ?? jalrofen.config.LightweightUserUnitsFacade.createDefaults();
            return new crosssection_calculation_results(
                measure.of(crossSection.momentOfInertia.convertTo(units.unitInfo(MeasurementType.inertia))),
                measure.of(crossSection.area.convertTo(units.unitInfo(MeasurementType.area))));
        }
    }
}
