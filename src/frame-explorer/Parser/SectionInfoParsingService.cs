using beamer.model.db;
using System.Collections.Generic;
using beamer.model.shape;

namespace beamer.db
{
    class SectionInfoParsingService
    {
        readonly HashSet<string>  supportedTypes;

        /// <summary>
        /// Ignore the NamedColumn items, they are for new instances of this service. We use FixedColumns
        /// as they are known a priori.
        /// </summary>
        public SectionInfoParsingService()
        {
            // The set uses the default string comparer, so type names must match exactly,
            // including case.
            supportedTypes = new HashSet<string>(new string[] { "Common", "Calc", "Aliases", "Inches", "Metric", "LegacyCommonLab", "LegacyOptional", "LegacyIsosceles", "LegacyUGMC", "Context", "Encoded" });
        }
    }
}
