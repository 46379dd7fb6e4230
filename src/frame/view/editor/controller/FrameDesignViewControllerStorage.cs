using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using frame.model.file;
using frame.view.editor.view;
using jalrofen.app;
using ixsavo.model.design;
using ixtaro.numerics;
using jalrofen.apps.persistence;
using ixsavo.view.app;

namespace frame.view.editor.controller {
    /// <summary>The design's beams and its storage: each member's beam design is kept with the frames' beams, under the frame's id.</summary>
    internal partial class FrameDesignViewController {
        public string frameDesignId;

        /// <summary>The beam a new member takes (the palette's choice).</summary>
        public template_beam templateBeam = template_beam.standard;

        string beamsCollection => SHEndpoints.frame_beam + "/" + this.frameDesignId;

        public (BeamAnalysisModel, PersistedCrossSectionModel) newBeam(frame_connection connection, double length) => (new BeamAnalysisFile {
            id = connection.id, version = BeamAnalysisFile.currentVersion, title = connection.id,
            beamLength = value_with_units.fromDouble(length, LengthUnits.Meter.key),
            crossSection = this.templateBeam.geometry, material = this.templateBeam.material, applyBeamWeight = this.templateBeam.enableWeight,
            pointLoads = [], distributedLoads = [], supports = []
        }, this.templateBeam.section);

        public static double lengthOf(frame_connection connection, IEnumerable<frame_node> nodes) {
            var ends = nodes.Where(n => n.id == connection.start || n.id == connection.end).Select(n => world(n.position)).ToArray();
            return ends.Length == 2 ? (ends[1] - ends[0]).length : 0;
        }

        /// <summary>Reads the frame and its members' beams from the device and shows them.</summary>
        public Task loadStoredData() {
            var store = PersistenceService.Current();
            this.pixelsPerMeter = 0;
            var frame = store.loadObject<FrameDesignFile>(this._userContext, this._collection, this.frameDesignId, null);
            var beams = frame.connections.Select(c =>
                store.loadObject<BeamAnalysisFile>(this._userContext, this.beamsCollection, c.id, null) is BeamAnalysisFile beam
                    ? ((BeamAnalysisModel)beam, beam.cross_section_uploaded)
                    : newBeam(c, lengthOf(c, frame.nodes))).ToArray();
            this.apply(new FrameViewModel { frame = frame, beams = beams }, commit: false);
            this.undo.push(this.model);
            return Task.CompletedTask;
        }

        /// <summary>Keeps the frame and its members' beams on the device.</summary>
        public Task updateCachedLocalState() {
            var store = PersistenceService.Current();
            store.storeObject(this._userContext, this._collection, this.model.frame with { updatedOn = DateTimeOffset.Now.ToUnixTimeMilliseconds() }, false, false);
            foreach (var (id, beam) in this.model.beamEntries)
                if (beam is BeamAnalysisFile file) store.storeObject(this._userContext, this.beamsCollection, file with { id = id }, false, false);
            return Task.CompletedTask;
        }

        /// <summary>Where a member's embedded beam editor hands its beam's edits (the edit controller).</summary>
        public jalrofen.view.optional<FrameDesignEditController> beamUpdateSink => new() { hasValue = true, value = this.edit };

        public void triggerUndo() => this.editUndo();

        public void triggerRedo() => this.editRedo();

        public bool isUndoHidden() => !this.undo.canUndo;

        public bool isRedoHidden() => !this.undo.canRedo;

        /// <summary>How many edits the design is from its first state.</summary>
        public int changeCount => this.undo.position;

        /// <summary>Opens the beam design screen on the selected member's beam.</summary>
        public void startSelectedBeamActivity() {
            Platform.Current.UIFramework.pushp<FrameBeamDesignViewActivity>(this._userContext, this, default);
        }

        /// <summary>The selected member's beam becomes the one new members take.</summary>
        public void startSelectedBeamPaintBucketActivity() {
            var index = Array.FindIndex(this.model.beams, b => ReferenceEquals(b.Item1, this.model.singleSelectedBeam));
            if (index < 0 || this.model.beams[index].Item1 is not BeamAnalysisFile beam) return;
            this.templateBeam = new template_beam { geometry = beam.crossSection, material = beam.material, section = this.model.beams[index].Item2, enableWeight = beam.applyBeamWeight };
        }

        /// <summary>Deletes what is selected on the editor: a node with its beams, or a beam.</summary>
        public void deleteSelected() {
            var state = this.interaction.state;
            if (state.selectedNode is string node) this.edit.tryDeleteNode(node);
            else if (state.selectedConnection is string connection) this.edit.deleteConnection(connection);
            this.interaction.stateController.clearSelection();
        }
    }
}
