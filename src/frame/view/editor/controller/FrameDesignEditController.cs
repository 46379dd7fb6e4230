/*
 * Turns editing gestures on the frame into new models handed to the view controller's apply:
 * drawing beams, deleting, dragging and merging nodes, toggling hinges and supports, and edits to
 * a member's beam. Each method reads the controller's current model, builds a changed copy with
 * `with` expressions, and calls apply. Apply stores the copy, redraws, records undo when
 * committing and queues an analysis. The model's beams array stays aligned index for index with
 * its connections: a method that adds or drops a connection adds or drops the beam at the same
 * index. Drag steps apply without committing, and the drop commits.
 */
using System.Linq;
using System.Runtime.CompilerServices;
using jalrofen.vectors;
using jalrofen.app.persistence;
using jalrofen.app;
using ixsavo.constants;
using frame.model.file;
using ixsavo.system;
using ixsavo.model.design;
using jalrofen.exceptions;
using jalrofen.config;
using ixtaro.numerics;
using ixsavo.view.design.controller;
using ixsavo.view.beam;

namespace frame.view.editor.controller {
    internal partial class FrameDesignEditController {
        /// <summary>
        /// Must be set before any handler runs, since every method reads the current model from it
        /// and hands its result back to its apply.
        /// </summary>
        FrameDesignViewController _controller;

        public FrameDesignViewController controller { [MethodImpl(MethodImplOptions.NoInlining)] set => this._controller = value; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void onDesignMethodChanged(string designMethod) => this._onSettingsChanged(null, null, null);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void onUnitSettingsChanged(LightweightUserUnitsFacade units) => this._onSettingsChanged(units, null, null);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void onNotationSettingsChanged(number_display_formatting notation) => this._onSettingsChanged(null, notation, null);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void onMomentSettingsChanged(bool flipMoment) => this._onSettingsChanged(null, null, flipMoment);

        [MethodImpl(MethodImplOptions.NoInlining)]
        void _onSettingsChanged(LightweightUserUnitsFacade units, number_display_formatting? notation, bool? flipMoment) {
            // Re-applies a copy of the current model with null beams, so apply keeps the existing
            // beams, records an undo step and queues a fresh analysis.
            this._controller.apply(this._controller.model with {
            }, null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void addConnection((string _, vector_with_units) a, (string _, vector_with_units) b, bool initHinged) {
            var model = this._controller.model;
            var nodes = model.frame.nodes.ToList();
            // Local counter for new node ids, taken and then incremented. For example,
            // next_node_id 7 gives the created nodes "7" and then "8".
            var nextNode = model.next_node_id;
            string nodeAt((string id, vector_with_units position) end) {
                if (end.id != null) return end.id;
                // Positions must be exactly equal, so a point a hair away from a node makes a new
                // node.
                var existing = nodes.FirstOrDefault(n => n.position.Equals(end.position));
                if (existing != null) return existing.id;
                nodes.Add(new frame_node { id = (nextNode++).ToString(), position = end.position });
                return nodes[^1].id;
            }
            var (start, end) = (nodeAt(a), nodeAt(b));
            // Both ends on one node would make a zero-length member. Any node created above lives
            // only in the local list, so it is dropped with it.
            if (start == end) return;
            var ids = model.connections.Select(c => c.id).ToHashSet();
            // The id is the lowest "c" plus a number not yet used. With ids.Count + 1 candidates
            // one is always free: existing c0 and c2 give c1.
            var connection = new frame_connection {
                id = Enumerable.Range(0, ids.Count + 1).Select(i => "c" + i).First(id => !ids.Contains(id)),
                start = start, end = end, start_hinged = initHinged, end_hinged = initHinged
            };
            // The new beam is appended to beams just as the connection is appended to connections,
            // which keeps the two arrays aligned.
            this._controller.apply(model with {
                frame = model.frame with { nodes = nodes.ToArray(), connections = [.. model.connections, connection] }
            }, [.. model.beams, this._controller.newBeam(connection, FrameDesignViewController.lengthOf(connection, nodes))]);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void deleteConnection(string id) {
            var model = this._controller.model;
            // Connections are matched by id. An unknown id matches none, yet the model is still
            // re-applied and nodes that no connection joins are still dropped.
            this.applyWithout(model, model.connections.Where(c => c.id == id).ToArray(), []);
        }

        /// <summary>The model less the connections and nodes given, and less the nodes that no beam joins any more.</summary>
        void applyWithout(FrameViewModel model, frame_connection[] connections, string[] nodes) {
            // Pairs each connection with the beam at its index before filtering, so the kept beams
            // stay aligned with the kept connections.
            var kept = model.connections.Select((c, i) => (c, beam: model.beams[i])).Where(e => !connections.Contains(e.c)).ToArray();
            // Node ids still used by a kept connection. Any other node is dropped: deleting A–B
            // while B–C remains keeps B and C and drops A.
            var joined = kept.SelectMany(e => new[] { e.c.start, e.c.end }).ToHashSet();
            this._controller.apply(model with {
                frame = model.frame with {
                    nodes = model.frame.nodes.Where(n => !nodes.Contains(n.id) && joined.Contains(n.id)).ToArray(),
                    connections = kept.Select(e => e.c).ToArray()
                }
            }, kept.Select(e => e.beam).ToArray());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void tryDeleteNode(string id) {
            var model = this._controller.model;
            // An unknown id is ignored and nothing is applied.
            if (!model.nodeDict.ContainsKey(id)) return;
            // Every connection touching the node goes with it. Neighbours left with no other
            // connection go as well.
            this.applyWithout(model, model.connections.Where(c => c.start == id || c.end == id).ToArray(), [id]);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void movingNode(string id, vector_with_units newLocation) {
            var model = this._controller.model;
            // With commit: false the undo history and local state are untouched during the drag,
            // but the model is still redrawn and an analysis is queued on each step.
            this._controller.apply(model with {
                frame = model.frame with { nodes = model.frame.nodes.Select(n => n.id == id ? n with { position = newLocation } : n).ToArray() }
            }, commit: false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void finishedMovingNode(string id, string mergeId) {
            var model = this._controller.model;
            // Dropped on nothing or on itself: the dragged position, already in the model, is
            // committed as one undo step.
            if (mergeId == null || mergeId == id) {
                this._controller.apply(model);
                return;
            }
            // the node joins the one it was put down on: its beams end there, those left without length go
            var moved = model.connections.Select(c => c with { start = c.start == id ? mergeId : c.start, end = c.end == id ? mergeId : c.end }).ToArray();
            // The moved array keeps the connection order, so model.beams still lines up with it
            // index for index.
            var merged = model with { frame = model.frame with { connections = moved } };
            // Connections now starting and ending at mergeId are removed with their beams, as is
            // the dragged node's id. For example, A–B with B dropped on A becomes A–A and is
            // removed.
            this.applyWithout(merged, moved.Where(c => c.start == c.end).ToArray(), [id]);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void toggleHinge(string connectionId, string nodeId) {
            // An unknown connection id changes nothing.
            if (this._controller.model.connectionDict.TryGetValue(connectionId, out var connection)) {
                // Each flag flips only at the end that is nodeId, because != on two bools is
                // exclusive or. With start == nodeId and start_hinged false, start_hinged becomes
                // true; an end that is not nodeId keeps its flag.
                var newConnection = connection with {
                    start_hinged = (connection.start == nodeId) != connection.start_hinged,
                    end_hinged = (connection.end == nodeId) != connection.end_hinged
                };

                this._controller.apply(this._controller.model with {
                    frame = this._controller.model.frame with { connections = this._controller.model.connections.Select(c => c.id == connectionId ? newConnection : c).ToArray() }
                }, null);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void toggleNodeConstraintX(string nodeId) {
            // A value that squish(0, 1) and round turn into 0 becomes 1.0, and anything else
            // becomes 0.0. A toggled constraint is therefore always exactly 0.0 or 1.0.
            maybeToggleNode(nodeId, node => node with { constrainX = node.constrainX.squish(0, 1).round() == 0.0 ? 1.0 : 0.0 });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void toggleNodeConstraintY(string nodeId) {
            maybeToggleNode(nodeId, node => node with { constrainY = node.constrainY.squish(0, 1).round() == 0.0 ? 1.0 : 0.0 });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void toggleNodeConstraintRotationZ(string nodeId) {
            maybeToggleNode(nodeId, node => node with { constrainRotationZ = node.constrainRotationZ.squish(0, 1).round() == 0.0 ? 1.0 : 0.0 });
        }

        /// <summary>
        /// Applies and commits the node as returned by toggle. An unknown id does nothing.
        /// </summary>
        void maybeToggleNode(string nodeId, System.Func<frame_node, frame_node> toggle) {
            var model = this._controller.model;
            if (!model.nodeDict.ContainsKey(nodeId)) return;
            this._controller.apply(model with {
                frame = model.frame with { nodes = model.frame.nodes.Select(n => n.id == nodeId ? toggle(n) : n).ToArray() }
            });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void onBeamModelChangedInFrameEditor(string beamId) {
            // the member's beam was changed in place: the frame is analysed and kept again
            if (this._controller.model.getBeam(beamId) != null) this._controller.apply(this._controller.model);
        }

        /// <summary>The member's beam (before) replaced by its edit (after) and the frame analysed, not kept; false when the frame has no such beam.</summary>
        public bool applyBeamUpdate(in BeamAnalysisModel before, BeamAnalysisModel after, out BeamAnalysisModel applied) {
            // When no beam matches, applied falls back to before, so the caller gets the beam as
            // it was.
            applied = replaceBeam(before, after, commit: false) ? after : before;
            return applied == after;
        }

        /// <summary>The member's beam replaced by its edit, the frame analysed and kept.</summary>
        public void commitBeamUpdate(in BeamAnalysisModel before, BeamAnalysisModel after) => replaceBeam(before, after, commit: true);

        /// <summary>A member's beam is about to be edited: the editor is to be drawn again.</summary>
        public void requestBeamUpdate(BeamAnalysisModel beam) => this._controller.dirty = true;

        /// <summary>
        /// With commit false the frame is redrawn and analysed without an undo step or local state;
        /// with commit true both are recorded.
        /// </summary>
        bool replaceBeam(BeamAnalysisModel before, BeamAnalysisModel after, bool commit) {
            var model = this._controller.model;
            // Matches the same object, or a beam whose id equals before's id when both are read
            // through as BeamAnalysisFile casts.
            var index = System.Array.FindIndex(model.beams, b => ReferenceEquals(b.Item1, before) || (b.Item1 as BeamAnalysisFile)?.id == (before as BeamAnalysisFile)?.id);
            if (index < 0) return false;
            // A copy, so the model being replaced keeps its own beams array. The section (Item2)
            // is carried over unchanged.
            var beams = model.beams.ToArray();
            beams[index] = (after, beams[index].Item2);
            this._controller.apply(model, beams, commit);
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void onBeamModelChangedInBeamPanel(BeamAnalysisModel design, PersistedCrossSectionModel section) {
            // the beam design screen hands back the selected member's beam
            var model = this._controller.model;
            // The selected beam is found by reference only. With no single selection, or one no
            // longer in the array, nothing happens.
            var index = System.Array.FindIndex(model.beams, b => ReferenceEquals(b.Item1, model.singleSelectedBeam));
            if (index < 0) return;
            var beams = model.beams.ToArray();
            beams[index] = (design, section);
            // The selection is pointed at the new design on the current model object before apply,
            // because the replaced beam is no longer in the array.
            model.selectedBeams = [design];
            this._controller.apply(model, beams);
        }
    }
}
