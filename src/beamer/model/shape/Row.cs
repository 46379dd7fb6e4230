using System.Collections.Generic;
using System.Runtime.CompilerServices;

using beamer.common;
using beamer.model.db;
using jalrofen.data;

namespace beamer.model.shape
{
    /// <summary>
    /// Cells are addressed by their header positions. A row shorter than the header simply lacks
    /// the trailing columns.
    /// </summary>
    class Row 
    {
        private readonly string[] cells;
        private readonly Dictionary<string, (TableColumnInfo<string>, int)[]> columnIndex;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Row(Dictionary<string, (TableColumnInfo<string>, int)[]> columnIndex, string[] cells)
        {
            // The map is held by reference and is shared by every row read under the same header.
            this.columnIndex = columnIndex;
            this.cells = cells;
        }

        /// <summary>The text of the first non-empty cell of the column, or null.</summary>
        public string this[string column] => find(column).cell;

        /// <summary>The number in the column, in the column's units (times its adjustment), or null.</summary>
        public ixtaro.numerics.value_with_units? value(string column)
        {
            // Where a name repeats in the header, the first non-empty cell wins.
            var (info, cell) = find(column);
            // This returns null for text columns, columns without units, and cells that do not
            // parse with invariant culture.
            if (info == null || info.isString || info.units == null ||
                !double.TryParse(cell, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var number))
                return null;
            // A cell of "2.5" with adjustment 2 gives 5 in the column's units. No adjustment
            // multiplies by 1.
            return ixtaro.numerics.value_with_units.fromDouble(number * (info.adjustment ?? 1), info.units.Value);
        }

        /// <summary>Each column name with its cell text, as the table holds it.</summary>
        public IEnumerable<(string key, string value)> pairs()
        {
            // A repeated column can yield its name more than once, once for each non-empty cell.
            foreach (var column in columnIndex)
                foreach (var (_, i) in column.Value)
                    if (i < cells.Length && cells[i].Length > 0)
                        yield return (column.Key, cells[i]);
        }

        (TableColumnInfo<string> info, string cell) find(string column)
        {
            if (columnIndex.TryGetValue(column, out var entries))
                foreach (var (info, i) in entries)
                    if (i < cells.Length && cells[i].Length > 0)
                        return (info, cells[i]);
            return (null, null);
        }
    }
}
