/*
 * Defines the moment units, each a unit_info_data with a name id, force and length factors, a
 * family and display text, for Units to index and UnitsService to register under MOMENT.
 * ReferenceConversion gives how many default units one of these units equals. value_with_units
 * multiplies by it to reach default units and divides by it to move into another unit. NewtonMeter
 * leaves it unset and so acts as the factor-1 base. The British entries build their ratios from
 * constants in ForceUnits and LengthUnits.
 */
using jalrofen.config;
using jalrofen.primitive;
using static ixtaro.numerics.Units;

namespace ixtaro.numerics
{
    internal static class MomentUnits
    {
        /// <summary>
        /// Builds a new array on every read. Units unions this list with the other measurement
        /// lists in its static constructor, and UnitsService passes it to registerUnits when no
        /// available units are configured.
        /// </summary>
        public static unit_info_data[] All => new []
        {
            NewtonMeter,
            KiloNewtonMeter,
            KilogramMeter,
            PoundFoot,
            PoundInch,
            KipFoot,
            KipInch
        };

        /// <summary>
        /// With no ReferenceConversion, hasValue reports false and conversions use 1, so a value of
        /// 12 here is 12 in default units. Its legacy ids are written with a dot, as N.m.
        /// </summary>
        public static unit_info_data NewtonMeter => new unit_info_data
        {
            key = new unit_info()
            {
                nameId = "NewtonMeter",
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
                        p = 1,
                        a = 0,
                        b = 0,
                    },
                }
            },
            measurementType = MeasurementType.MOMENT,
            Family = UnitFamily.METRIC,
            Display = "Nm",
            legacyLongId = "N.m",
            legacyShortId = "N.m",
        };
        
        /// <summary>
        /// The force factor has a = 3 and the ratio is 1e3 over 1. So 2.5 kNm gives
        /// ValueInDefaultUnits 2500, and 2500 in default units shown in kNm is 2500 / 1000 = 2.5.
        /// </summary>
        public static unit_info_data KiloNewtonMeter => new unit_info_data
        {
            key = new unit_info()
            {
                nameId = "KiloNewtonMeter",
                factors = new base_unit[]
                {
                    new base_unit()
                    {
                        type = "force",
                        p = 1,
                        a = 3,
                        b = 0,
                    },
                    new base_unit()
                    {
                        type = "length",
                        p = 1,
                        a = 0,
                        b = 0,
                    },
                }
            },
            measurementType = MeasurementType.MOMENT,
            Family = UnitFamily.METRIC,
            Display = "kNm",
            ReferenceConversion = new RationalNumber(1e3),
            legacyLongId = "kN.m",
            legacyShortId = "kN.m",
        };

        /// <summary>
        /// The key lists the same force and length factors as NewtonMeter, and the two differ in
        /// ReferenceConversion. Its ratio of 9.80665 turns 10 kgm into 98.0665 in default units.
        /// </summary>
        public static unit_info_data KilogramMeter => new unit_info_data
        {
            key = new unit_info()
            {
                nameId = "KilogramMeter",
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
                        p = 1,
                        a = 0,
                        b = 0,
                    },
                }
            },
            measurementType = MeasurementType.MOMENT,
            Family = UnitFamily.METRIC,
            Display = "kgm",
            ReferenceConversion = new RationalNumber(9.80665),
            legacyLongId = "kg.m",
            legacyShortId = "kg.m",
        };

        /// <summary>
        /// The ratio is the product NEWTONS_PER_POUND × METERS_PER_FOOT, kept as a numerator over
        /// 1. The long and short legacy ids differ, and the measurementType fallback tries the long
        /// one before the short one.
        /// </summary>
        public static unit_info_data PoundFoot => new unit_info_data
        {
            key = new unit_info()
            {
                nameId = "PoundFoot",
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
                        p = 1,
                        a = 0,
                        b = 0,
                    },
                }
            },
            measurementType = MeasurementType.MOMENT,
            Family = UnitFamily.BRITISH,
            Display = "lbft",
            ReferenceConversion = new RationalNumber(ForceUnits.NEWTONS_PER_POUND * LengthUnits.METERS_PER_FOOT),
            legacyLongId = "Libra-Pie",
            legacyShortId = "Lb.ft",
        };

        /// <summary>
        /// The factors match PoundFoot, with METERS_PER_INCH in place of METERS_PER_FOOT. The lbin
        /// ratio is therefore the lbft ratio times METERS_PER_INCH / METERS_PER_FOOT.
        /// </summary>
        public static unit_info_data PoundInch => new unit_info_data
        {
            key = new unit_info()
            {
                nameId = "PoundInch",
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
                        p = 1,
                        a = 0,
                        b = 0,
                    },
                }
            },
            measurementType = MeasurementType.MOMENT,
            Family = UnitFamily.BRITISH,
            Display = "lbin",
            ReferenceConversion = new RationalNumber(ForceUnits.NEWTONS_PER_POUND * LengthUnits.METERS_PER_INCH),
            legacyLongId = "Libra-Pulgada",
            legacyShortId = "Lb.in",
        };
        
        /// <summary>
        /// The 1000 multiplier is carried only by ReferenceConversion, and a stays 0 on the force
        /// factor, so 1 kip·ft equals 1000 times the PoundFoot ratio in default units. Display uses
        /// a middle dot, while the legacy ids use a plain dot.
        /// </summary>
        public static unit_info_data KipFoot => new unit_info_data
        {
            key = new unit_info()
            {
                nameId = "KipFoot",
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
                        p = 1,
                        a = 0,
                        b = 0,
                    },
                }
            },
            measurementType = MeasurementType.MOMENT,
            Family = UnitFamily.BRITISH,
            Display = "kip·ft",
            ReferenceConversion = new RationalNumber(1000 * ForceUnits.NEWTONS_PER_POUND * LengthUnits.METERS_PER_FOOT),
            legacyLongId = "Kip.ft",
            legacyShortId = "Kip.ft",
        };
        /// <summary>
        /// Mirrors KipFoot with METERS_PER_INCH, so its ratio is 1000 times PoundInch's. Converting
        /// 3 kip·in to default units multiplies 3 by that product.
        /// </summary>
        public static unit_info_data KipInch => new unit_info_data
        {
            key = new unit_info()
            {
                nameId = "KipInch",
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
                        p = 1,
                        a = 0,
                        b = 0,
                    },
                }
            },
            measurementType = MeasurementType.MOMENT,
            Family = UnitFamily.BRITISH,
            Display = "kip·in",
            ReferenceConversion = new RationalNumber(1000 * ForceUnits.NEWTONS_PER_POUND * LengthUnits.METERS_PER_INCH),
            legacyLongId = "Kip.in",
            legacyShortId = "Kip.in",
        };
    }
}
