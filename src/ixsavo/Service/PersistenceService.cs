/*
 * Groups three static classes in the dao namespace, and each one holds a private static, get-only
 * PersistenceService property. BeamDesignStore also exposes save and delete, keyed by a collection
 * name and a user context, with a model to save or an id to delete.
 */
using ixsavo.data;
using ixsavo.model.design;

using jalrofen.app;
using jalrofen.apps.persistence;

namespace ixsavo.dao
{
    internal static class BeamDesignLoad
    {
        private static PersistenceService persistence { get; }
    }

    static class BeamDesignStore
    {
        private static PersistenceService persistence { get; }

        public static void save(string collection, BeamAnalysisModel model, user_context userContext)
        {
        }

        public static void delete(string collection, string id, user_context userContext)
        {
        }
    }
    internal static class CrossSectionLoad
    {
        private static PersistenceService persistence { get; }
    }
}
