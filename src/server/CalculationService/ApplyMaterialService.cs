using beamer.model.material;
using jalrofen.config;
using ixtaro.numerics;
using ixsavo.model.design;
using ixsavo.service.calculation;

namespace ixsavo.calculation;

static class ApplyMaterialService
{
	public static void applyMaterial
    (
        material_db_record material,
        PersistedCrossSectionModel maybeSection,
        BeamAnalysisFile design,
        value_with_units? beamLength,
        LightweightUserUnitsFacade units
    )
	{
    }
}
