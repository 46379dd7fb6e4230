/*
 * Reads a section table one comma-separated line at a time. A header line sets the columns, and
 * each later line becomes one ShapeInfo in sectionInfos. The column map and the header's first
 * cell persist across calls, so a header must come before its rows. The first non-blank line is
 * always read as a header, and so is any later line whose first cell equals the header's first
 * cell, which starts a new table. sectionInfos is cleared on every call, so loadCsvFileInto and
 * parseFile gather or pass on each line's shape before the next line is read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using beamer.model.db;
using jalrofen.data;
using beamer.model;
using beamer.model.shape;

namespace beamer.db
{
    class SectionTableLoadingService
    {
        public SectionInfoParsingService sectionInfoParsingService = new SectionInfoParsingService();

        /// <summary>The shapes read by the last load call.</summary>
        public readonly List<ShapeInfo> sectionInfos = new List<ShapeInfo>();

        /// <summary>
        /// Maps each column name to every (column info, cell index) pair under that name, in header
        /// order, since duplicate names are grouped. It is null until the first header is read.
        /// </summary>
        Dictionary<string, (TableColumnInfo<string>, int)[]> columnIndex;
        /// <summary>
        /// The header's first cell text; a later line starting with the same text is read as a new
        /// header.
        /// </summary>
        string headerStart;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void parseFile(Func<string> getNextLine, Action<ShapeInfo> consumeEntry)
        {
            // Stops at the first null line. After each line, the zero or one shapes it produced
            // are passed to consumeEntry.
            for (var line = getNextLine(); line != null; line = getNextLine())
            {
                loadFileInto(line, out _);
                sectionInfos.ForEach(consumeEntry);
            }
        }

        /// <summary>
        /// Reads one line of a section table: the header (a table's first line, "column:units:adjustment,...")
        /// sets the columns, any other line becomes a shape. Returns the number of shapes read.
        /// </summary>
        public int loadFileInto(string line, out int rowCount)
        {
            // Cleared first, so blank and header lines leave sectionInfos empty and a row leaves
            // exactly one shape in it.
            sectionInfos.Clear();
            rowCount = 0;
            var cells = line.Split(',').Select(cell => cell.Trim()).ToArray();
            // A line of only commas and whitespace is skipped without touching the header state.
            if (cells.All(cell => cell.Length == 0))
                return 0;
            // For example, with the header "type,depth:in,standard", headerStart is "type", and a
            // later line that begins with "type" replaces the columns.
            if (columnIndex == null || cells[0] == headerStart)
            {
                readHeader(cells);
                return 0;
            }
            // A missing or empty standard cell gives an empty standards array. If a text column
            // name appears twice with both cells filled, ToDictionary throws on the repeated key.
            var row = new Row(columnIndex, cells);
            var standard = row["standard"];
            sectionInfos.Add(new ShapeInfo
            {
                sectionType = row["type"],
                standards = standard == null ? Array.Empty<string>() : new[] { standard },
                sourceData = row,
                stringValues = row.pairs().Where(pair => TypesForNonYamlElements.isText(pair.key)).ToDictionary(pair => pair.key, pair => pair.value),
            });
            rowCount = 1;
            return 1;
        }

        /// <summary>Reads the lines of a table; returns the number of lines read.</summary>
        public int loadCsvFileInto(string[] lines, out int rowCount)
        {
            // Each loadFileInto call clears sectionInfos, so shapes are gathered here and put back
            // at the end. For a header, three rows and a blank line, this returns 5 with rowCount
            // 3.
            var shapes = new List<ShapeInfo>();
            rowCount = 0;
            foreach (var line in lines)
            {
                rowCount += loadFileInto(line, out _);
                shapes.AddRange(sectionInfos);
            }
            sectionInfos.Clear();
            sectionInfos.AddRange(shapes);
            return lines.Length;
        }

        void readHeader(string[] cells)
        {
            // Each cell is "name:units:adjustment". For "depth:in:2", the key is depth, units is
            // the unit displayed as "in", and adjustment is 2. A symbol with no match gives null
            // units, and an adjustment that is not a number makes double.Parse throw.
            headerStart = cells[0];
            columnIndex = cells
                .Select((cell, i) =>
                {
                    parseColumnHeader(cell, out var columnName, out var arguments);
                    return (new TableColumnInfo<string>
                    {
                        key = columnName,
                        units = arguments.Count > 0 ? unitFor(arguments[0]) : null,
                        adjustment = arguments.Count > 1 ? double.Parse(arguments[1], System.Globalization.CultureInfo.InvariantCulture) : null,
                        isString = TypesForNonYamlElements.isText(columnName),
                    }, i);
                })
                .GroupBy(column => column.Item1.key)
                .ToDictionary(group => group.Key, group => group.ToArray());
        }

        /// <summary>The unit shown with <paramref name="symbol"/> (in, in², in⁴, lb/ft, mm, ...).</summary>
        static ixtaro.numerics.unit_info? unitFor(string symbol) => ixtaro.numerics.Units.measurementTypeToUnits
            .SelectMany(type => type.Value.Values)
            .Where(unit => unit.Display == symbol)
            .Select(unit => (ixtaro.numerics.unit_info?)unit.key)
            .FirstOrDefault();

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void parseColumnHeader(string src, out string columnName, out List<string> arguments)
        {
            // Empty segments are kept, so "w::2" gives an empty units argument and an adjustment
            // of 2, while "w" gives no arguments.
            var splits = src.Split(':');
            columnName = splits.First();
            arguments = splits.Skip(1).ToList();
        }
    }
}
