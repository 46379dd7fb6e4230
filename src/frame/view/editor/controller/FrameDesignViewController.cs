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

namespace frame.view.editor.controller {
    internal class FrameDesignViewController {
        jalrofen.app.user_context _userContext;
        string _collection;

        public jalrofen.app.user_context userContext { [MethodImpl(MethodImplOptions.NoInlining)] set => this._userContext = value; }
        public string collection { [MethodImpl(MethodImplOptions.NoInlining)] set => this._collection = value; }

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
        public Action<(editor_frame_results?, frame_solver_output_flags)> updateEditorResults { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
        public Func<string, string, Task<dialog_message_response>> showErrorAlert;
        bool _displayingToolPanel;

        public bool displayingToolPanel { [MethodImpl(MethodImplOptions.NoInlining)] set => this._displayingToolPanel = value; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void apply(FrameDesignFile frame, (BeamAnalysisModel, PersistedCrossSectionModel)[] beams = null, bool commit = true) {
            var model = frame.model.file with { };

            this.model = model;
            this._isFirstCalculation = model.next_node_id == 0;

            this._updateEditorDom(this.model);
            this.updateToolPanel.perform(this.model);

            this.undo.push(this.model);

            this.enqueueCalculation();
        }

        bool _isFirstCalculation;

        [MethodImpl(MethodImplOptions.NoInlining)]
        void enqueueCalculation() {
            this.queue.enqueue();
        }

        readonly QueuingCallbackThrottle queue = new(TimeSpan.FromMilliseconds(500));

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void editUndo() {
            if (this.undo.canUndo) this.apply(this.undo.undo() with {
                last_updated = DateTime.Now
            });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void editRedo() {
            if (this.undo.canRedo) this.apply(this.undo.redo() with {
                last_updated = DateTime.Now
            });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void displaySelectedBeamInToolPanel(string maybeId) {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void updateTitle() {
            this.onRevisionStateChanged?.Invoke();
        }
    }
}
