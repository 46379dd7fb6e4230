using System.Collections.Generic;
using System.IO;
using System.Linq;
using ixtaro.numerics;
using Newtonsoft.Json;

namespace jalrofen.app
{
    /// <summary>The user's settings as they are kept on the device (a file in the app's store): the number format and the unit of each measurement type.</summary>
    class PersistedAppSettings
    {
        public int scientificThreshold;
        public int significantFigures;
        public Dictionary<MeasurementType, string> units = new Dictionary<MeasurementType, string>();

        static string path => Path.Combine(Platform.Current.configuration.appDataPath, Platform.Current.configuration.persistencePathPrefix, "settings.json");

        /// <summary>The settings kept on the device, else the app's defaults.</summary>
        public static UserSettings kept()
        {
            if (!File.Exists(path)) return new UserSettings();
            var kept = JsonConvert.DeserializeObject<PersistedAppSettings>(File.ReadAllText(path));
            var settings = new UserSettings { persistedSettings = kept, notation = number_display_formatting.@checked(kept.scientificThreshold, kept.significantFigures) };
            foreach (var (type, nameId) in kept.units)
                settings.units = settings.units.withUnit(type, Units.nameIdLookup[nameId].key);
            return settings;
        }

        /// <summary>Keeps the user's settings on the device, for the app's next start.</summary>
        public static void keep(UserSettings settings)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, JsonConvert.SerializeObject(new PersistedAppSettings {
                scientificThreshold = settings.notation.value,
                significantFigures = settings.notation.precision,
                units = Units.measurementTypeToUnits.Where(type => type.Value.Count > 0).ToDictionary(type => type.Key, type => settings.units.unitInfo(type.Key).nameId),
            }));
        }
    }
}
