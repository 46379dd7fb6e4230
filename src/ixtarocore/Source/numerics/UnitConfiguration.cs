using System.Collections.Generic;
using ixtaro.numerics;

namespace ixtaro.@internal
{
    /// <summary>The units the app offers: the built-in tables, less removed ones, plus user-defined ones.</summary>
    internal class UnitConfiguration
    {
        public List<unit_info_data> arbitraryUnits;

        public available_units_configuration availableUnits;

        public unit_info_data[] userDefinedUnits;

        public (MeasurementType unitType, UnitFamily unit)[] removedSystemUnits;
    }

    internal class available_units_configuration
    {
        public string MEASUREMENT_TYPE;

        public (UnitFamily criteria, unit_info key)[] units;
    }
}
