/*
 * Names the vocabulary of units: base units, measurement kinds, unit families, and string labels
 * for what a quantity means. The enums and the constant class are declared separately and nothing
 * here maps one onto another.
 */
namespace ixtaro.numerics
{
    internal enum KnownBaseUnitTypes
    {
        meter,
        foot,
        newton,
        kilogram,
        pound,
        pascal,
        psi,
        radian,
        degree,
        dimensionless,
    }

    internal enum MeasurementType
    {
        length,
        area,
        VOLUME,
        inertia,
        length6,
        force,
        forceDensity,
        MASS_V_DENSITY,
        MOMENT,
        PRESSURE,
        angle,
        dimensionless,
        /// <summary>
        /// ROTATION is an alias that shares angle's value, so the two compare equal and a switch
        /// cannot list both as separate cases.
        /// </summary>
        ROTATION = angle,
    }

    internal enum UnitFamily
    {
        Dimensionless,
        METRIC,
        BRITISH,
    }

    internal static class UnitSemantic
    {
        /// <summary>
        /// Each constant's string equals its own name, so the labels can serve directly as keys;
        /// deflection, dimensions and elastic_modulus have no matching MeasurementType member.
        /// </summary>
        public const string length = "length";
        public const string deflection = "deflection";
        public const string dimensions = "dimensions";
        public const string area = "area";
        public const string volume = "volume";
        public const string inertia = "inertia";
        public const string length_6 = "length_6";
        public const string force = "force";
        public const string force_density = "force_density";
        public const string mass_volume_density = "mass_volume_density";
        public const string moment = "moment";
        public const string pressure = "pressure";
        public const string elastic_modulus = "elastic_modulus";
        public const string angle = "angle";
        public const string dimensionless = "dimensionless";
    }
}
