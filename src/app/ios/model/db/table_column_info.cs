/*
 * Describes one table column keyed by a value of type T. It holds optional units, an optional
 * numeric adjustment, and the same text, system and disabled flags that PropertyInfo carries.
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
using beamer.model.material;

namespace beamer.model.db {
    class TableColumnInfo<T> {
        public T key;
        public unit_info? units;
        /// <summary>
        /// Nullable, so a column with no adjustment can be told apart from one whose adjustment is
        /// zero.
        /// </summary>
        public double? adjustment;
        public bool isString { get; set; }
        public bool isSystem { get; set; }
        public bool isDisabled { get; set; }
    }
}
