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
        static SectionSearchService sharedInstance = null;
        public static SectionSearchService instance { set { sharedInstance = value; } }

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

    }
}
