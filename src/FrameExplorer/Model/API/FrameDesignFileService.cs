using jalrofen.app;
using beamer.session;
using frame.model.@file;
using frame.session;
using ixtaro.io;
using beamer.db;

namespace frame.service.api
{
    /// <summary>
    /// Save/export operations for an already-open frame, routed through the document collection
    /// layer (DocumentCollectionAgent). The user alert + segue transition stay with the app.
    /// </summary>
    static class FrameDesignFileService
    {
        /// <summary>
        /// Resolved through Current() on every access, so it follows whichever service is current
        /// at the time.
        /// </summary>
        static jalrofen.apps.persistence.PersistenceService persistence => jalrofen.apps.persistence.PersistenceService.Current();

        #region File operations

        /// <summary>
        /// Removes the object with this id from collection through the persistence service, for
        /// this user.
        /// </summary>
        static public void deleteFile(string collection, string id, jalrofen.app.user_context userContext)
        {
            // Delete file in this frame session data, route through document collection layer
            persistence.deleteObject(userContext, collection, id);

        }

        #endregion
    }
}
