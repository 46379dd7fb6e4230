/*
 * Holds the set of column names whose values stay text. The set starts empty and only wire fills
 * it, so isText answers false for every column until wire has run.
 */
using System.Collections.Generic;
using beamer.model.db;

namespace beamer.db
{
    /// <summary>The value types of the section tables' columns (the tables are CSV, not YAML): text columns stay strings.</summary>
    static class TypesForNonYamlElements
    {
        static HashSet<string> textColumns = new HashSet<string>();

        public static void wire()
        {
            // A new set replaces the old one rather than adding to it, so calling wire again
            // leaves the same twelve names.
            textColumns = new HashSet<string>
            {
                nameof(shape_property_key.standard), nameof(shape_property_key.uuid), nameof(shape_property_key.flags),
                nameof(shape_property_key.designation_si), nameof(shape_property_key.designation_si_alt),
                nameof(shape_property_key.designation_nominal), nameof(shape_property_key.designation_fps),
                nameof(shape_property_key.designation_fps_alt), nameof(shape_property_key.material),
                nameof(shape_property_key.tag), nameof(shape_property_key.type), nameof(shape_property_key.formed),
            };
        }

        /// <summary>
        /// The match is exact and case-sensitive, because the set uses the default string comparer.
        /// </summary>
        public static bool isText(string column) => textColumns.Contains(column);
    }
}
