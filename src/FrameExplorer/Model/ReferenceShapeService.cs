/*
 * Holds the section database, which DataLoadingService sets before it runs reference shape
 * detection.
 */
using beamer.model.db;
using beamer.session;

namespace beamer.db
{
    class ReferenceShapeService
    {
        public SectionInfoDatabaseService sectionInfoDatabaseService;

        public void determineReferenceShapesNonThreadSafe()
        {
        }
    }
}
