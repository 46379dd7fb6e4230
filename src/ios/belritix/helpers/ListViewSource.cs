/*
 * Indexes a flat list of (category, key, entry) rows. It records each key's row position, the row
 * count and the distinct categories. The second constructor flattens a category-to-rows dictionary
 * into that list.
 */
using System.Collections.Generic;
using System.Linq;

namespace jalrofen.view {
    internal class ListViewSource<CATEGORY, ENTRY> {
        private readonly Dictionary<string, int> lookupByKey;
        private readonly int count;
        private readonly CATEGORY[] keys;

        public int Count { get => count; }
        public CATEGORY[] Keys { get => keys; }

        public ListViewSource((CATEGORY, string, ENTRY)[] data) {
            lookupByKey = new Dictionary<string, int>();
            for (int i = 0; i < data.Length; i++) {
                // A repeated key keeps the position of its last row: for keys a, b, a, the key a
                // maps to 2.
                lookupByKey[data[i].Item2] = i;
            }
            count = data.Length;
            keys = data.Select(_ => _.Item1).Distinct().ToArray();
        }

        public ListViewSource(Dictionary<CATEGORY, (string, ENTRY)[]> data)
            : this(data.SelectMany(kv => kv.Value.Select(e => (kv.Key, e.Item1, e.Item2))).ToArray()) {
        }
    }
}
