using System.Linq;

namespace ixtaro.numerics
{
    internal partial struct unit_info_data
    {
        /// <param name="id">key of the unit</param>
        /// <param name="display">display form, between '>' and '<'</param>
        /// <param name="names">names the unit is known by</param>
        /// <param name="symbols">symbols; the first is shown</param>
        /// <param name="conversion">how many of the reference unit make one of this unit</param>
        public unit_info_data(string id, string display, MeasurementType type, string[] names, string[] symbols,
            ConversionBase conversion, ConversionBase derived = null, unit_info_data? related = null)
        {
            key = new unit_info { nameId = id, measurementTypeHint = type };
            measurementType = type;
            Family = null;
            Display = symbols.FirstOrDefault() ?? display.Trim('>', '<');
            ReferenceConversion = conversion.reference;
            legacyLongId = null;
            legacyShortId = null;
            this.names = names;
        }

        public string[] names;

        public unit_info symbol => key;
    }
}
