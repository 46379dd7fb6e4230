using System;
using System.Collections.Generic;
using System.Linq;
using YamlDotNet.Serialization;

namespace jalrofen.structs
{
    /// <summary>A fixed list of records read from YAML (a sequence of mappings), such as a library's index.</summary>
    class constant_list
    {
        readonly List<Dictionary<string, object>> records;

        constant_list(List<Dictionary<string, object>> records) => this.records = records;

        public static constant_list read(string yaml) =>
            new constant_list(new DeserializerBuilder().Build().Deserialize<List<Dictionary<string, object>>>(yaml) ?? new List<Dictionary<string, object>>());

        /// <summary>Each record, with its index, made into a T.</summary>
        public IEnumerable<T> select<T>(Func<int, Dictionary<string, object>, T> f) => records.Select((record, i) => f(i, record));
    }
}
