using System.Runtime.CompilerServices;
using beamer.view.helpers;
using frame.controller;
using jalrofen.app;
using jalrofen.apps.persistence;
using frame.model.@project.persisted;
using ixsavo.model;

namespace ixsavo.view.controllers
{
    abstract class UndoHistoryController
    {
        #region persistence

        static PersistenceService persistenceService {[MethodImpl(MethodImplOptions.NoInlining)]get;}

        #endregion

        protected user_context userContext;

        internal int maxRedoLookback = 10;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void pushToHistory (PersistedModel model)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void reconstructRedoStack (string headRevision, (string id, string revId) latest)
        {
        }
    }
}
