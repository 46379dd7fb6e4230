using System.Collections.Generic;

namespace ixtaro.numerics
{
    internal static class MeasurementInfo
    {
        /// <summary>The units a value of this measurement type can be given in.</summary>
        public static IEnumerable<unit_info> unitInfosForMeasurementOfType(MeasurementType type) => Units.measurementTypeToUnits[type].Keys;
    }
}
