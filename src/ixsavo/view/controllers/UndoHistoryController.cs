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

        readonly System.Collections.Generic.List<object> undoStack = new System.Collections.Generic.List<object>();
        readonly System.Collections.Generic.List<object> redoStack = new System.Collections.Generic.List<object>();
        object current;
        /// <summary>The last model the history accepted.</summary>
        public object lastAccepted => current;

        /// <summary>(model, done, can undo, can redo, undo data, significant, debug note) after each accepted update.</summary>
        public event System.Action<object, bool, bool, bool, object, bool, string> onAcceptedUpdate;

        /// <summary>The model as it stands now in the screen the history follows.</summary>
        protected virtual object currentModel => null;

        /// <summary>Starts the history at the model just opened.</summary>
        public void markInitialState(object model)
        {
            undoStack.Clear();
            redoStack.Clear();
            current = model;
        }

        public void update() => acceptUpdate(null, true);

        /// <summary>Takes the current model into the history when it changed since the last accepted one.</summary>
        public void acceptUpdate(object undoData, bool isSignificant)
        {
            var model = currentModel;
            if (model == null || Equals(model, current)) return;
            if (current != null) undoStack.Add(current);
            redoStack.Clear();
            current = model;
            if (model is PersistedModel persisted) pushToHistory(persisted);
            onAcceptedUpdate?.Invoke(model, true, undoStack.Count > 0, false, undoData, isSignificant, null);
        }

        /// <summary>On opening a document, hands its settings to the screen's controllers.</summary>
        public virtual void copyModelSettingsToControllers() { }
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
