/*
 * Describes one shape property for the database tables. It holds the property's key, measurement
 * type, category and unit, each nullable, and three flags: text value, system property and
 * disabled.
 */
using ixtaro.numerics;
using JsonPox;
using JsonPox.io.pluggable;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using YamlDotNet.Core;
using YamlDotNet.Helpers;
using YamlDotNet.RepresentationModel;
using YamlDotNet.Serialization;
using YamlDotNet.Serialization.BufferedDeserialization;
using YamlDotNet.Serialization.EventEmitters;
using YamlDotNet.Serialization.NamingConventions;
using YamlDotNet.Serialization.NodeDeserializers;
using YamlDotNet.Serialization.NodeTypeResolvers;
using YamlDotNet.Serialization.ObjectFactories;
using YamlDotNet.Serialization.ObjectGraphTraversalStrategies;
using YamlDotNet.Serialization.Utilities;
using YamlDotNet.Serialization.ValueDeserializers;
using YamlDotNet.Serialization.ValueSerializers;

namespace beamer.model.db {
    internal class PropertyInfo {
        public shape_property_key? key;
        public MeasurementType? measurementType;
        private category? _category;
        /// <summary>
        /// The property has a setter and no getter, so only code inside this class can read the
        /// stored category.
        /// </summary>
        public category? category { set { _category = value; } }

        public unit_info? unitType;
        public bool isString { get; set; }
        public bool isSystem { get; set; }
        public bool isDisabled { get; set; }
    }
}
