using System.Linq;

namespace beamer.db
{
    static class CsvLines
    {
        /// <summary>The lines of the table <paramref name="tableName"/> from line <paramref name="start"/> on.</summary>
        public static string[] my_substring(this string[] lines, int start, string tableName) => lines.Skip(start).ToArray();
    }
}
