/*
 * Provides a static save entry point that takes a collection name, a persisted cross-section model
 * and a user context.
 */
using jalrofen.app;

using ixsavo.model.design;

namespace ixsavo.dao
{
    internal static class CrossSectionStore
    {
        public static void save(string collection, PersistedCrossSectionModel model, user_context userContext)
        {
        }
    }
}
