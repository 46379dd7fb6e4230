using beamer.model.db;
using System.Linq;
using beamer.model.shape;

namespace beamer.db
{
    /// <summary>
    /// Provides high-level API functions for accessing SectionInfo instances, and other
    /// services from the data service.
    /// </summary>
    class SectionSearchService
    {
        /// <summary>
        /// Starts as null and must be assigned before use. dataServices must also be set before
        /// loadSync or search.
        /// </summary>
        static SectionSearchService sharedInstance = null;
        public static SectionSearchService instance { get { return sharedInstance; } set { sharedInstance = value; } }

        DataServices services;
        internal DataServices dataServices { set { services = value; } }

        /// <summary>
        /// Loads the key files into memory.
        /// </summary>
        public void loadSync(string[] resourceFiles)
        {
            // Load the section info database service
            services.DataLoadingService.loadSync(resourceFiles);
        }

        /// <summary>
        /// The loaded shapes of a category (a section type such as "W", or a calculation type such as "i_beam"; null for all)
        /// whose designations contain every term of the query, sorted by a column (null keeps the table order).
        /// </summary>
        public ShapeInfo[] search(string query, string category = null, string sortColumn = null, bool increasing = true)
        {
            // Every term must match one of the four designations, ignoring case. An empty query
            // gives no terms, and All over no terms is true, so every shape in the category is
            // returned. The category matches sectionType ignoring case, or calculation_type
            // exactly.
            var terms = beamer.parser.UserQueryService.instance.tokenize(query);
            var found = services.SectionInfoDatabaseService.sectionInfos
                .Where(shape => category == null || string.Equals(shape.sectionType, category, System.StringComparison.OrdinalIgnoreCase) || shape.calculation_type == category)
                .Where(shape => terms.All(term => new[] { shape.designationFPS, shape.designationFPSAlt, shape.designationSI, shape.designationSIAlt }
                    .Any(designation => designation != null && designation.Contains(term, System.StringComparison.OrdinalIgnoreCase))));
            // Shapes without the column sort last either way: MaxValue ascending and MinValue
            // descending. The sort is stable, so ties keep table order.
            if (sortColumn != null)
                found = increasing
                    ? found.OrderBy(shape => shape.sourceData.value(sortColumn)?.ValueInDefaultUnits ?? double.MaxValue)
                    : found.OrderByDescending(shape => shape.sourceData.value(sortColumn)?.ValueInDefaultUnits ?? double.MinValue);
            // ToArray runs the query now; the filters above are deferred until this point.
            return found.ToArray();
        }

    }
}
