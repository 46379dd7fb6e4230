/*
 * Holds the frame editor's current model and runs each change through apply. Apply stores the
 * model, prunes the selection, refreshes the editor and tool panel, records undo and local state
 * when committing, updates the title, then queues an analysis. The analysis goes to a queue built
 * with a 500 ms interval, reads whatever model is current when it runs, and posts its results and
 * flags back to the main thread, where they are stored and the editor invalidated. Undo and redo
 * re-apply stored models without committing, so they add no history of their own.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using jalrofen.drawing;
using jalrofen.view;
using jalrofen.system;
using ixtaro.numerics;
using jalrofen.app.persistence;
using jalrofen.config;
using ixsavo.view.design.model;
using jalrofen.logging;
using ixsavo.persistence;
using jalrofen.concepts;
using frame.view.design.controller;
using frame.view.editor.view;
using frame.model.file;
using ixsavo.model.design;
using jalrofen.exceptions;
using ixsavo.model.results;
using ixsavo.model.design.specs;
using ixsavo.view.design.controller;
using ixsavo.view.controllers;
using jalrofen.app;
using frame.model.api;
using ixsavo.view.beam;
using ixsavo.view.beam.controller;
using frame.service.api;
using ixtaro.frame.model;

namespace frame.view.editor.controller {
    internal partial class FrameDesignViewController {
        jalrofen.app.user_context _userContext;
        string _collection;

        public jalrofen.app.user_context userContext { [MethodImpl(MethodImplOptions.NoInlining)] set => this._userContext = value; }
        public string collection { [MethodImpl(MethodImplOptions.NoInlining)] set => this._collection = value; }

        /// <summary>
        /// Set by apply. Calculate reads it when the queued analysis runs.
        /// </summary>
        public FrameViewModel model;

        public readonly FrameDesignEditController edit;
        public readonly InputFocusController inputFocusController = new();
        readonly FrameUndoHistoryController undo;

        public FrameExternalFileController externalFile;
        public readonly ThrottledAction<FrameViewModel> updateToolPanel;
        public readonly ThrottledAction<string> onSelectBeamInToolPanel;
        public Action onDrawMode;
        public Action onMoveMode;

        Action<FrameViewModel> _updateEditorDom;
        public Action onRevisionStateChanged;
        public Func<bool> onDelete;

        public Action<FrameViewModel> updateEditorDom { [MethodImpl(MethodImplOptions.NoInlining)] set => this._updateEditorDom = value; }
        public Action<(editor_frame_results?, frame_solver_output_flags)> updateEditorResults { [MethodImpl(MethodImplOptions.NoInlining)] set => this._updateEditorResults = value; }
        Action<(editor_frame_results?, frame_solver_output_flags)> _updateEditorResults;
        public Func<string, string, Task<dialog_message_response>> showErrorAlert;
        bool _displayingToolPanel;

        public bool displayingToolPanel { [MethodImpl(MethodImplOptions.NoInlining)] set => this._displayingToolPanel = value; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void apply(FrameViewModel frame, (BeamAnalysisModel, PersistedCrossSectionModel)[] beams = null, bool commit = true) {
            // Null beams keep the frame's own, so edits that only touch the frame pass null.
            var model = frame with { beams = beams ?? frame.beams };

            // Stored before any callback, so the DOM update, the tool panel and the later analysis
            // all see the new model.
            this.model = model;
            this.forgetStaleSelection();
            // Worked out again on every apply: true while next_node_id is 0. Calculate clears it
            // once an analysis has run.
            this._isFirstCalculation = model.next_node_id == 0;

            this._updateEditorDom(this.model);
            this.updateToolPanel.invoke(this.model);

            // Uncommitted applies (drag steps, undo, redo, live beam edits) skip both history and
            // local state. Local state also needs a frameDesignId.
            if (commit) this.undo.push(this.model);
            if (commit && this.frameDesignId != null) this.updateCachedLocalState();
            this.updateTitle();

            this.enqueueCalculation();
        }

        bool _isFirstCalculation;

        [MethodImpl(MethodImplOptions.NoInlining)]
        void enqueueCalculation() {
            // Calculate is queued rather than run here. It reads this.model when it runs, not the
            // model of the apply that queued it.
            this.queue.invoke(this.calculate);
        }

        /// <summary>The frame's analysis: the model as solver input, solved, its results handed to the editor on the main thread.</summary>
        void calculate() {
            var model = this.model;
            var input = FrameInputTransformer.toFrameInput(model);
            var (solution, flags) = FrameSolverAdapter.solve(input);
            // A solution that is not a frame_solution leaves results null. The flags are kept
            // either way.
            var results = solution is frame_solution s ? FrameResultsTransform.toEditorResults(model, input, s) : (editor_frame_results?)null;
            this._isFirstCalculation = false;
            // Results and flags are stored and handed on from the main thread, whichever thread
            // the solve ran on.
            Platform.Current.UIFramework.runOnMainThread(() => {
                (this.results, this.resultFlags) = (results, flags);
                this._updateEditorResults?.Invoke((results, flags));
                this.invalidate();
            });
        }

        /// <summary>The last analysis' results (none when the frame could not be solved) and what it says of the frame.</summary>
        public editor_frame_results? results;
        public frame_solver_output_flags resultFlags;

        readonly QueuingCallbackThrottle queue = new(TimeSpan.FromMilliseconds(500));

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void editUndo() {
            // With commit false the undone model stays out of the history it came from. Its
            // last_updated is stamped with the current time.
            if (this.undo.canUndo) this.apply(this.undo.undo() with {
                last_updated = DateTime.Now
            }, commit: false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void editRedo() {
            if (this.undo.canRedo) this.apply(this.undo.redo() with {
                last_updated = DateTime.Now
            }, commit: false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void displaySelectedBeamInToolPanel(string maybeId) {
            this.onSelectBeamInToolPanel.invoke(maybeId);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void updateTitle() {
            this.onRevisionStateChanged?.Invoke();
        }
    }
}
