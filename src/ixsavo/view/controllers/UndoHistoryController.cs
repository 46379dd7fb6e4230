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
        public object lastAccepted => current == null ? null : modelOf(current);

        /// <summary>(model, done, can undo, can redo, undo data, significant, debug note) after each accepted update, undo and redo.</summary>
        public event System.Action<object, bool, bool, bool, object, bool, string> onAcceptedUpdate;

        /// <summary>The model as it stands now in the screen the history follows.</summary>
        protected virtual object currentModel => null;
        /// <summary>What the history keeps of a model: a copy later edits cannot change.</summary>
        protected virtual object snapshotOf(object model) => model;
        /// <summary>A model made anew from what the history kept.</summary>
        protected virtual object modelOf(object snapshot) => snapshot;
        /// <summary>Puts the model back in the screen, on undo and redo.</summary>
        protected virtual void restore(object model) { }

        public bool canUndo => undoStack.Count > 0;
        public bool canRedo => redoStack.Count > 0;

        /// <summary>Starts the history at the model just opened.</summary>
        public void markInitialState(object model)
        {
            undoStack.Clear();
            redoStack.Clear();
            // The stacks are emptied and no event is raised for the initial state.
            current = snapshotOf(model);
        }

        public void update() => acceptUpdate(null, true);

        /// <summary>Takes the current model into the history when it changed since the last accepted one.</summary>
        public void acceptUpdate(object undoData, bool isSignificant)
        {
            var model = currentModel;
            var snapshot = snapshotOf(model);
            // Nothing is recorded for a null model, or for one whose snapshot equals the current
            // one, so repeated calls without a change record it only once.
            if (model == null || Equals(snapshot, current)) return;
            push(snapshot);
            if (model is PersistedModel persisted) pushToHistory(persisted);
            onAcceptedUpdate?.Invoke(model, true, canUndo, canRedo, undoData, isSignificant, null);
        }

        /// <summary>Makes the snapshot the current state: the states undone before it are dropped.</summary>
        public void push(object snapshot)
        {
            // The very first push only sets the current state and puts nothing on the undo stack.
            if (current != null) undoStack.Add(current);
            // A new state drops everything that was undone, so redo is no longer possible.
            redoStack.Clear();
            current = snapshot;
        }

        /// <summary>Goes back to the state before the current one.</summary>
        public object undo() => step(undoStack, redoStack, "undo");

        /// <summary>Goes forward to the state last undone.</summary>
        public object redo() => step(redoStack, undoStack, "redo");

        object step(System.Collections.Generic.List<object> from, System.Collections.Generic.List<object> to, string debug)
        {
            // With nothing to step to, it returns null and raises no event.
            if (from.Count == 0) return null;
            // With undo holding A and B and current C, an undo leaves undo with A, redo with C,
            // and B current.
            to.Add(current);
            current = from[from.Count - 1];
            from.RemoveAt(from.Count - 1);
            var model = modelOf(current);
            // The screen is restored before listeners hear of it; undo and redo are reported as
            // not done and always significant.
            restore(model);
            onAcceptedUpdate?.Invoke(model, false, canUndo, canRedo, null, true, debug);
            return model;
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
