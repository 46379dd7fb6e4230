using beamer.model.material;
using jalrofen.config;
using ixtaro.numerics;
using ixsavo.model.design;
using ixsavo.service.calculation;

namespace ixsavo.calculation;

static class ApplyMaterialService
{
	/// <summary>
	/// Only the listed members are replaced; any other member keeps the design's existing material,
	/// and a new material_model is started when the design has none.
	/// </summary>
	public static void applyMaterial
    (
        material_db_record material,
        PersistedCrossSectionModel maybeSection,
        BeamAnalysisFile design,
        value_with_units? beamLength,
        LightweightUserUnitsFacade units
    )
	{
        // as the library shows it: the record's strengths in its unit system (Pa or psi); steel takes the standard modulus
        // (29000 ksi, 200 GPa), its shear modulus at a Poisson's ratio of 0.3, and its standard density where the record has none
        var steel = ixsavo.view.material.MaterialListView.categoryOf(material) == ixsavo.view.material.material_category_filter.steel;
        // Only the exact unit system "AISC" gives psi; any other value gives Pa.
        var pressure = material.unit_system == "AISC" ? PressureUnits.Psi.key : PressureUnits.Pa.key;
        value_with_units stress(double value) => value_with_units.fromDouble(value, pressure);
        // The shear modulus below is E/(2·1.3): 29e6 psi gives about 11.15e6 psi, and 200e9 Pa
        // gives about 76.9e9 Pa. A non-steel record without E keeps its own elasticModulus and
        // shearModulus.
        var e = material.E ?? (steel ? (material.unit_system == "AISC" ? 29e6 : 200e9) : (double?)null);
        // Density is always tagged kg/m³, whatever the record's unit system.
        var density = material.density ?? (steel ? material_db_record.__default_steel_density_SI : (double?)null);
        design.material = (design.material ?? new material_model()) with
        {
            elasticModulus = e is double E ? stress(E) : material.elasticModulus,
            shearModulus = steel && e is double Es ? stress(Es / (2 * (1 + 0.3))) : material.shearModulus,
            weightDensity = density is double d ? value_with_units.fromDouble(d, MassVolumeDensityUnits.KilogramsPerCubicMeter.key) : material.weightDensity,
            yieldStrength = material.yield > 0 ? stress(material.yield) : material.yieldStrength,
            minimumTensileStrength = material.ultimate > 0 ? stress(material.ultimate) : material.ultimateStrengthTension,
            bendingStrength = material.extremeFiberStress,
            negativeBendingStrength = material.extremeFiberStressNegative,
            shearStrength = material.ultimateStrengthShear,
        };
    }
}
