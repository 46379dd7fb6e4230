/*
 * Static call for saving a cross-section model into a named collection.
 */
using jalrofen.app;
using ixsavo.model.design;

namespace frame.view.client;

static class CrossSectionStoreClient
{
    public static void save(string collection, PersistedCrossSectionModel model, user_context userContext)
    {
    }
}
