using ixtaro.numerics;

namespace beamer.model.material
{
    /// <summary>A material's values as each design standard reads them; null where the standard does not cover it.</summary>
    record material_standard_data
    {
        public aisc_material_data AISC { get; init; }
    }

    record aisc_material_data
    {
        public value_with_units minYieldStrength { get; init; }
    }
}
