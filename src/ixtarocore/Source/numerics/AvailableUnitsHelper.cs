using System.Linq;
using ixtaro.@internal;

namespace ixtaro.numerics
{
    internal static class AvailableUnitsHelper
    {
        /// <summary>The app's unit configuration.</summary>
        public static UnitConfiguration ecfaConfiguration => Units.InternalUnits;

        /// <summary>Offers the units of a measurement type in <see cref="AvailableUnits.all"/>.</summary>
        public static void registerUnits(MeasurementType type, unit_info_data[] units)
        {
            AvailableUnits.all[type] = units.ToDictionary(unit => unit.key, unit => unit);
        }
    }
}
