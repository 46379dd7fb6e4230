namespace ixtaro.numerics
{
    // The units a value was last asked to be shown in: its display units, as the length labels read and set them.
    internal partial struct value_with_units
    {
        [Newtonsoft.Json.JsonIgnore]
        [YamlDotNet.Serialization.YamlIgnore]
        public unit_info? mostRecentRequestedUnits => UserUnits;

        [Newtonsoft.Json.JsonIgnore]
        [YamlDotNet.Serialization.YamlIgnore]
        public unit_info? mostRecentlyRequestedUnits { get => mostRecentRequestedUnits; set => displayUnits = value; }

        /// <summary>The name of the units last asked for.</summary>
        [Newtonsoft.Json.JsonIgnore]
        [YamlDotNet.Serialization.YamlIgnore]
        public string mostRecentlyRequestedTag { get => UserUnits.nameId; set => displayUnits = new unit_info { nameId = value }; }

        public value_with_units valueInMostRecentlyRequestedUnits() => convertTo(UserUnits);

        /// <summary>The value in the given number format (as double.ToString takes it), then its unit's symbol.</summary>
        public string toString(string format) => value.ToString(format, System.Globalization.CultureInfo.InvariantCulture) + _units.name();
    }
}
