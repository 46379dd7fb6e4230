/*
 * Builds the section data services and connects them. wireUp must run before any of them is used.
 * It first registers the app-side types through TypesForNonYamlElements.wire, then creates one of
 * each service. It hands the shared database service to both the reference shape service and the
 * loading service, and also gives the loader the table loading service. Until wireUp runs, every
 * exposed property is null.
 */
using Foundation;
using beamer.model.app;
using beamer.model.db;
using beamer.session;
using shared.element;
using physics.model.element;
using ixtaro;
using jalrofen.app;

namespace beamer.db
{
    /// Provides access to a default ISectionInfoDatabaseService..
    class DataServices
    {
        private SectionInfoDatabaseService  sectionInfoDatabaseService;
        private ReferenceShapeService       referenceShapeService;
        private DataLoadingService          dataLoadingService;

        private SectionInfoParsingService   sectionInfoParsingService;
        private SectionTableLoadingService  sectionTableLoadingService;

        /// <summary>
        /// Only these three services can be read from outside; the parsing and table loading
        /// services have setters only.
        /// </summary>
        public SectionInfoDatabaseService   SectionInfoDatabaseService  { get => sectionInfoDatabaseService; private set => sectionInfoDatabaseService = value; }
        public ReferenceShapeService        ReferenceShapeService       { get => referenceShapeService; private set => referenceShapeService = value; }
        public DataLoadingService           DataLoadingService          { get => dataLoadingService; private set => dataLoadingService = value; }
        SectionInfoParsingService SectionInfoParsingService  { set { sectionInfoParsingService = value; } }
        SectionTableLoadingService SectionTableLoadingService { set { sectionTableLoadingService = value; } }

        public void wireUp()
        {
            TypesForNonYamlElements.wire(); // App side.

            sectionInfoDatabaseService = new SectionInfoDatabaseService();
            sectionInfoParsingService = new SectionInfoParsingService();
            sectionTableLoadingService = new SectionTableLoadingService();

            referenceShapeService = new ReferenceShapeService();
            dataLoadingService = new DataLoadingService();

            // The loader gets the same database instance as the reference shape service, so both
            // see the shapes that loadSync stores.
            ReferenceShapeService.sectionInfoDatabaseService = SectionInfoDatabaseService;
            DataLoadingService.referenceShapeService = ReferenceShapeService;
            DataLoadingService.sectionInfoDatabaseService = SectionInfoDatabaseService;
            DataLoadingService.sectionTableLoadingService = sectionTableLoadingService;
        }
    }
}
