/*
 * Defines the volume units, each with a single length factor, a family, display text and legacy
 * ids, for Units to index and UnitsService to register under VOLUME. Meter has no
 * ReferenceConversion and converts with a factor of 1. Every other entry's ratio says how many
 * default units one of its own equals: value_with_units multiplies by that ratio to reach default
 * units and divides by it to move into a unit.
 */
using jalrofen.config;
using jalrofen.primitive;
using static ixtaro.numerics.Units;

namespace ixtaro.numerics
{
    internal static class VolumeUnits
    {
        /// <summary>
        /// Six entries, rebuilt on each read.
        /// </summary>
        public static unit_info_data[] All => new []
        {
            Meter,
            Centimeter,
            Millimeter,
            Inch,
            Foot,
            Yard,
        };

        /// <summary>
        /// There is no ReferenceConversion, and hasValue fails on the default denominator of 0, so
        /// 2 m3 stays 2 in default units.
        /// </summary>
        public static unit_info_data Meter => new unit_info_data
        {
            key = new unit_info()
            {
                nameId = "Meter",
                factors = new base_unit[]
                {
                    new base_unit()
                    {
                        type = "length",
                        p = 3,
                        a = 0,
                        b = 0,
                    },
                }
            },
            measurementType = MeasurementType.VOLUME,
            Family = UnitFamily.METRIC,
            Display = "m3",
            legacyLongId = "Metro3",
            legacyShortId = "m\u00b3",
        };
        
        /// <summary>
        /// The ratio 0.001 / 1000 is 1e-6, so 250 cm3 becomes 0.00025 in default units, and 0.5
        /// default units become 500000 cm3.
        /// </summary>
        public static unit_info_data Centimeter => new unit_info_data
        {
            key = new unit_info()
            {
                nameId = "Centimeter",
                factors = new base_unit[]
                {
                    new base_unit()
                    {
                        type = "length",
                        p = 3,
                        a = 0,
                        b = 0,
                    },
                }
            },
            measurementType = MeasurementType.VOLUME,
            Family = UnitFamily.METRIC,
            Display = "cm3",
            legacyLongId = "Cm3",
            legacyShortId = "cm\u00b3",
            ReferenceConversion = new RationalNumber(numerator: 0.001, denominator: 1000)
        };
        
        /// <summary>
        /// The ratio 0.001 / 1000000 is 1e-9, so 4000 mm3 is 0.000004 in default units.
        /// </summary>
        public static unit_info_data Millimeter => new unit_info_data
        {
            key = new unit_info()
            {
                nameId = "Millimeter",
                factors = new base_unit[]
                {
                    new base_unit()
                    {
                        type = "length",
                        p = 3,
                        a = 0,
                        b = 0,
                    },
                }
            },
            measurementType = MeasurementType.VOLUME,
            Family = UnitFamily.METRIC,
            Display = "mm3",
            legacyLongId = "Mm3",
            legacyShortId = "mm\u00b3",
            ReferenceConversion = new RationalNumber(numerator: 0.001, denominator: 1000000)
        };

        /// <summary>
        /// The ratio is METERS_PER_INCH cubed, kept as a double numerator over 1. Math.Pow runs
        /// again on each read, because the entry is rebuilt every time.
        /// </summary>
        public static unit_info_data Inch => new unit_info_data
        {
            key = new unit_info()
            {
                nameId = "Inch",
                factors = new base_unit[]
                {
                    new base_unit()
                    {
                        type = "length",
                        p = 3,
                        a = 0,
                        b = 0,
                    },
                }
            },
            measurementType = MeasurementType.VOLUME,
            Family = UnitFamily.BRITISH,
            Display = "in3",
            ReferenceConversion = new RationalNumber(System.Math.Pow(LengthUnits.METERS_PER_INCH, 3)),
            legacyLongId = "In3",
            legacyShortId = "in\u00b3",
        };
        
        /// <summary>
        /// The ratio is METERS_PER_FOOT cubed, so 2 ft3 becomes twice that cube in default units.
        /// </summary>
        public static unit_info_data Foot => new unit_info_data
        {
            key = new unit_info()
            {
                nameId = "Foot",
                factors = new base_unit[]
                {
                    new base_unit()
                    {
                        type = "length",
                        p = 3,
                        a = 0,
                        b = 0,
                    },
                }
            },
            measurementType = MeasurementType.VOLUME,
            Family = UnitFamily.BRITISH,
            Display = "ft3",
            ReferenceConversion = new RationalNumber(System.Math.Pow(LengthUnits.METERS_PER_FOOT, 3)),
            legacyLongId = "Ft3",
            legacyShortId = "ft\u00b3",
        };

        /// <summary>
        /// This cubes three times METERS_PER_FOOT, so the yard ratio is 27 times Foot's, and 1 yd3
        /// and 27 ft3 give the same default value.
        /// </summary>
        public static unit_info_data Yard => new unit_info_data
        {
            key = new unit_info()
            {
                nameId = "Yard",
                factors = new base_unit[]
                {
                    new base_unit()
                    {
                        type = "length",
                        p = 3,
                        a = 0,
                        b = 0,
                    },
                }
            },
            measurementType = MeasurementType.VOLUME,
            Family = UnitFamily.BRITISH,
            Display = "yd3",
            ReferenceConversion = new RationalNumber(System.Math.Pow(3 * LengthUnits.METERS_PER_FOOT, 3)),
            legacyLongId = "Yd3",
            legacyShortId = "yd\u00b3",
        };
    }
}
