/*
 * Defines three density units for mass per volume, each as a unit_info_data whose key lists
 * base-unit types with exponents, and gathers them in All. Every property builds a new object on
 * each access, so a caller that changes what it gets does not affect later reads.
 */
using jalrofen.config;
using jalrofen.primitive;
using static ixtaro.numerics.Units;

namespace ixtaro.numerics
{
    internal static class MassVolumeDensityUnits
    {
        /// <summary>
        /// Returns a fresh array on each call, in the order newtons, kilograms, pounds; any caller
        /// indexing into it depends on that order.
        /// </summary>
        public static unit_info_data[] All => new []
        {
            /* Newtons per unit of volume */
            NewtonsPerCubicMeter,
            /* Kilograms per unit of volume */
            KilogramsPerCubicMeter,
            PoundsPerCubicFoot
        };

        /// <summary>
        /// Weight per volume: a force factor to the power 1 and length to the power -3. Unlike the
        /// other two units, it sets no ReferenceConversion and no legacy ids.
        /// </summary>
        public static unit_info_data NewtonsPerCubicMeter => new unit_info_data
        {
            key = new unit_info()
            {
                nameId = "NewtonsPerCubicMeter",
                factors = new base_unit[]
                {
                    new base_unit()
                    {
                        type = "force",
                        p = 1,
                        a = 0,
                        b = 0,
                    },
                    new base_unit()
                    {
                        type = "length",
                        p = -3,
                        a = 0,
                        b = 0,
                    },
                }
            },
            measurementType = MeasurementType.MASS_V_DENSITY,
            Family = UnitFamily.METRIC,
            Display = "N/m3",
        };
        
        /// <summary>
        /// 9.80665 is standard gravity, the factor between a mass density in kg/m3 and a weight
        /// density in N/m3; for example 1000 kg/m3 times it gives 9806.65. Only this unit sets
        /// legacy ids, both equal to its display text.
        /// </summary>
        public static unit_info_data KilogramsPerCubicMeter => new unit_info_data
        {
            key = new unit_info()
            {
                nameId = "KilogramsPerCubicMeter",
                factors = new base_unit[]
                {
                    new base_unit()
                    {
                        type = "mass",
                        p = 1,
                        a = 0,
                        b = 0,
                    },
                    new base_unit()
                    {
                        type = "length",
                        p = -3,
                        a = 0,
                        b = 0,
                    },
                }
            },
            measurementType = MeasurementType.MASS_V_DENSITY,
            Family = UnitFamily.METRIC,
            Display = "kg/m3",
            ReferenceConversion = new RationalNumber(9.80665),
            legacyLongId = "kg/m3",
            legacyShortId = "kg/m3",
        };

        /// <summary>
        /// The conversion is built from newtons per pound and the cube of meters per foot. The cube
        /// matches the length factor's exponent of -3, since one cubic foot spans METERS_PER_FOOT
        /// to the third power in cubic meters.
        /// </summary>
        public static unit_info_data PoundsPerCubicFoot => new unit_info_data
        {
            key = new unit_info()
            {
                nameId = "PoundsPerCubicFoot",
                factors = new base_unit[]
                {
                    new base_unit()
                    {
                        type = "mass",
                        p = 1,
                        a = 0,
                        b = 0,
                    },
                    new base_unit()
                    {
                        type = "length",
                        p = -3,
                        a = 0,
                        b = 0,
                    },
                }
            },
            measurementType = MeasurementType.MASS_V_DENSITY,
            Family = UnitFamily.BRITISH,
            Display = "lbs/ft3",
            ReferenceConversion = new RationalNumber(ForceUnits.NEWTONS_PER_POUND, System.Math.Pow(LengthUnits.METERS_PER_FOOT, 3)),
        };

    }
}
