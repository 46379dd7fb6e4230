/*
 * Lists the pressure units as unit_info_data entries for Units to index and UnitsService to
 * register under PRESSURE. Pa carries no ReferenceConversion and so works as the factor-1 unit.
 * Every other entry gives how many default units one of its own equals. value_with_units
 * multiplies by that ratio on the way to default units and divides by it on the way back. The
 * British ratios derive from PASCALS_PER_PSI; the metric ones are powers of ten or built from
 * 9.80665.
 */
using jalrofen.config;
using jalrofen.primitive;
using static ixtaro.numerics.Units;

namespace ixtaro.numerics
{
    internal static class PressureUnits
    {
        /// <summary>
        /// Being a property, each read returns a fresh RationalNumber of 6894.75729 over 1. Psi
        /// uses it directly, and Ksi scales its numerator.
        /// </summary>
        internal static RationalNumber PASCALS_PER_PSI => new RationalNumber(6894.75729);

        /// <summary>
        /// Eight entries, rebuilt on every read. Their order here is the order in which Units
        /// unions them into its combined list.
        /// </summary>
        public static unit_info_data[] All => new[]
        {
            /* Newtons per unit of surface (from force) */
            Pa,
            Kpa,
            Mpa,
            Gpa,
            /* Pounds-force (lbf) per unit of surface */
            Psi,
            Ksi,
            /* Others */
            KgCm2,
            Nmm2,
        };

        /// <summary>
        /// Without ReferenceConversion, hasValue is false and conversions use 1, so 101325 here
        /// stays 101325 in default units.
        /// </summary>
        public static unit_info_data Pa => new unit_info_data
        {
            key = new unit_info()
            {
                nameId = "Pa",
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
                        p = -2,
                        a = 0,
                        b = 0,
                    },
                }
            },
            measurementType = MeasurementType.PRESSURE,
            Family = UnitFamily.METRIC,
            Display = "Pa",
            legacyLongId = "Pascales",
            legacyShortId = "Pa",
        };

        /// <summary>
        /// The ratio is 1e3, so 250 KPa is 250000 in default units, and 250000 in default units
        /// shown in KPa divides back to 250. The static property is spelled Kpa, while nameId and
        /// Display are both KPa.
        /// </summary>
        public static unit_info_data Kpa => new unit_info_data
        {
            key = new unit_info()
            {
                nameId = "KPa",
                factors = new base_unit[]
                {
                    new base_unit()
                    {
                        // Alongside the 1e3 ratio, the force factor sets a = 3, whereas Pa keeps
                        // 0.
                        type = "force",
                        p = 1,
                        a = 3,
                        b = 0,
                    },
                    new base_unit()
                    {
                        type = "length",
                        p = -2,
                        a = 0,
                        b = 0,
                    },
                }
            },
            measurementType = MeasurementType.PRESSURE,
            Family = UnitFamily.METRIC,
            Display = "KPa",
            ReferenceConversion = new RationalNumber(1e3),
            legacyLongId = "Kilo-Pascales",
            legacyShortId = "KPa",
        };
        
        /// <summary>
        /// The ratio is 1e6 over 1, so 2.5 MPa is 2500000 in default units; the force factor's a
        /// rises to 6.
        /// </summary>
        public static unit_info_data Mpa => new unit_info_data
        {
            key = new unit_info()
            {
                nameId = "MPa",
                factors = new base_unit[]
                {
                    new base_unit()
                    {
                        type = "force",
                        p = 1,
                        a = 6,
                        b = 0,
                    },
                    new base_unit()
                    {
                        type = "length",
                        p = -2,
                        a = 0,
                        b = 0,
                    },
                }
            },
            measurementType = MeasurementType.PRESSURE,
            Family = UnitFamily.METRIC,
            Display = "MPa",
            ReferenceConversion = new RationalNumber(1e6),
            legacyLongId = "Mega-Pascales",
            legacyShortId = "MPa",
        };
        
        /// <summary>
        /// The ratio is 1e9 over 1, with a = 9, so 0.2 GPa becomes 200000000 in default units.
        /// </summary>
        public static unit_info_data Gpa => new unit_info_data
        {
            key = new unit_info()
            {
                nameId = "GPa",
                factors = new base_unit[]
                {
                    new base_unit()
                    {
                        type = "force",
                        p = 1,
                        a = 9,
                        b = 0,
                    },
                    new base_unit()
                    {
                        type = "length",
                        p = -2,
                        a = 0,
                        b = 0,
                    },
                }
            },
            measurementType = MeasurementType.PRESSURE,
            Family = UnitFamily.METRIC,
            Display = "GPa",
            ReferenceConversion = new RationalNumber(1e9),
            legacyLongId = "Giga-Pascales",
            legacyShortId = "GPa",
        };

        /// <summary>
        /// Takes PASCALS_PER_PSI as its ratio, so 10 psi is 68947.5729 in default units. The force
        /// factor keeps a = 0, as in Pa.
        /// </summary>
        public static unit_info_data Psi => new unit_info_data
        {
            key = new unit_info()
            {
                nameId = "PSI",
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
                        p = -2,
                        a = 0,
                        b = 0,
                    },
                }
            },
            measurementType = MeasurementType.PRESSURE,
            Family = UnitFamily.BRITISH,
            ReferenceConversion = PASCALS_PER_PSI,
            Display = "psi",
            legacyLongId = "Libra/Pulgada\u00b2",
            legacyShortId = "lb/in\u00b2",
        };

        /// <summary>
        /// Scales only the numerator of PASCALS_PER_PSI by 1000 and keeps its denominator of 1, so
        /// the ratio is 6894757.29. 2 ksi therefore becomes 13789514.58 in default units, and
        /// 6894757.29 in default units shows as 1 ksi.
        /// </summary>
        public static unit_info_data Ksi => new unit_info_data
        {
            key = new unit_info()
            {
                nameId = "KSI",
                factors = new base_unit[]
                {
                    new base_unit()
                    {
                        // As in KPa, the force factor sets a = 3, while the 1000 itself comes from
                        // the ReferenceConversion numerator.
                        type = "force",
                        p = 1,
                        a = 3,
                        b = 0,
                    },
                    new base_unit()
                    {
                        type = "length",
                        p = -2,
                        a = 0,
                        b = 0,
                    },
                }
            },
            measurementType = MeasurementType.PRESSURE,
            Family = UnitFamily.BRITISH,
            ReferenceConversion = new RationalNumber(1000 * PASCALS_PER_PSI.numerator,
                PASCALS_PER_PSI.denominator),
            Display = "ksi",
            legacyLongId = "Kilo-lb/in\u00b2",
            legacyShortId = "KSI",
        };
        /// <summary>
        /// The ratio is 9.80665 over 0.0001, which is 98066.5, so 2 kg/cm2 is 196133 in default
        /// units. The nameId contains a slash, and nameIdLookup keys on it exactly as written.
        /// </summary>
        public static unit_info_data KgCm2 => new unit_info_data
        {
            key = new unit_info()
            {
                nameId = "kg/cm2",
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
                        p = -2,
                        a = 0,
                        b = 0,
                    },
                }
            },
            measurementType = MeasurementType.PRESSURE,
            Family = UnitFamily.METRIC,
            Display = "kg/cm2",
            ReferenceConversion = new RationalNumber(9.80665, 0.0001),
            legacyLongId = "Kilogramos/Cm\u00b2",
            legacyShortId = "Kg/cm\u00b2",
        };
        /// <summary>
        /// The ratio is 1e6, the same as MPa, so 1.5 N/mm2 becomes 1500000 in default units.
        /// </summary>
        public static unit_info_data Nmm2 => new unit_info_data
        {
            key = new unit_info()
            {
                nameId = "N/mm2",
                factors = new base_unit[]
                {
                    new base_unit()
                    {
                        // This key lists three factors, the third a second length term with p =
                        // -1, so its factors array differs from Mpa's even though the ratios
                        // match.
                        type = "force",
                        p = 1,
                        a = 0,
                        b = 0,
                    },
                    new base_unit()
                    {
                        type = "length",
                        p = -2,
                        a = 0,
                        b = 0,
                    },
                    new base_unit()
                    {
                        type = "length",
                        p = -1,
                        a = 0,
                        b = 0,
                    },
                }
            },
            measurementType = MeasurementType.PRESSURE,
            Family = UnitFamily.METRIC,
            Display = "N/mm2",
            ReferenceConversion = new RationalNumber(1e6),
            legacyLongId = "N/mm\u00b2",
            legacyShortId = "N/mm\u00b2",
        };
    }
}
