/*
 * Maps the frame between world coordinates, in metres with y up, and screen pixels, and turns
 * touches and commands into model edits. The transform is a uniform scale with y flipped, plus a
 * screen origin. It is fitted to the nodes the first time bounds with a nonzero width are seen;
 * after that, panning moves only the origin. Hit tests, snapping of beam ends and the inverse
 * conversion all go through this transform. The hinge and constraint commands compare the model's
 * current state with the wanted one before calling the edit controller's toggles, so they set a
 * state rather than flip it blindly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using frame.model.file;
using frame.view.editor.render;
using frame.view.editor.view;
using ixsavo.view.controllers.editorMode.nodeModes;
using ixsavo.view.design.controller;
using ixtaro.numerics;
using jalrofen.core;
using jalrofen.drawing;
using jalrofen.vectors;

namespace frame.view.editor.controller {
    /// <summary>The editor's side of the controller: where the frame sits on the canvas, what a touch hits, and the canvas buttons' commands.</summary>
    internal partial class FrameDesignViewController {
        const int toolPanelDelayMilliseconds = 100;
        /// <summary>
        /// The default scale is used before any fit, and also as the upper limit of a fit. The
        /// margin is the gap in pixels kept around the frame when fitting.
        /// </summary>
        const double defaultPixelsPerMeter = 50, canvasMargin = 60;

        public readonly FrameInteractionController interaction;
        public bool dirty;

        public string frameCollection => this._collection;

        /// <summary>
        /// Zero means the frame has not been fitted yet; worldToScreenFor fits it on the first call
        /// whose bounds have a nonzero width.
        /// </summary>
        double pixelsPerMeter;
        Vector worldOriginOnScreen;

        /// <summary>
        /// The callbacks start as no-ops, so the throttled actions and the editor DOM hook can fire
        /// before an owner assigns real handlers.
        /// </summary>
        public FrameDesignViewController() {
            this.edit = new FrameDesignEditController { controller = this };
            this.undo = new FrameUndoHistoryController { designViewController = this };
            this.updateToolPanel = new ThrottledAction<FrameViewModel>(toolPanelDelayMilliseconds);
            this.onSelectBeamInToolPanel = new ThrottledAction<string>(toolPanelDelayMilliseconds);
            this.interaction = new FrameInteractionController();
            this.interaction.startDrawingMode();
            this._updateEditorDom = _ => { };
            this.updateToolPanel.callback = _ => { };
            this.onSelectBeamInToolPanel.callback = _ => { };
        }

        /// <summary>World (metres, y up) to the editor's pixels; the first time, the frame is fitted into the bounds.</summary>
        public Matrix worldToScreenFor(rectangle bounds) {
            // With zero width nothing is fitted and the default scale is used, so the fit is tried
            // again on a later call.
            if (this.pixelsPerMeter == 0 && bounds.width > 0) fitInto(bounds);
            var scale = this.pixelsPerMeter == 0 ? defaultPixelsPerMeter : this.pixelsPerMeter;
            // Screen = (scale·x + tx, −scale·y + ty). For example, with scale 50 and origin (60,
            // 540), world (2, 3) lands at (160, 390).
            return new Matrix { a = scale, d = -scale, tx = this.worldOriginOnScreen.x, ty = this.worldOriginOnScreen.y };
        }

        void fitInto(rectangle bounds) {
            var points = this.model?.frame.nodes.Select(n => world(n.position)).ToArray() ?? [];
            // With no nodes, the world origin sits at the lower-left corner, inset by the margin.
            if (points.Length == 0) {
                this.pixelsPerMeter = defaultPixelsPerMeter;
                this.worldOriginOnScreen = new Vector(canvasMargin, bounds.height - canvasMargin);
                return;
            }
            var (minX, maxX, minY, maxY) = (points.Min(p => p.x), points.Max(p => p.x), points.Min(p => p.y), points.Max(p => p.y));
            var room = new Vector(Math.Max(bounds.width - 2 * canvasMargin, 1), Math.Max(bounds.height - 2 * canvasMargin, 1));
            // The scale is the smaller of the two axis fits, capped at the default so a small
            // frame is not enlarged. Spans are floored at 1e-9 to avoid division by zero. Example:
            // 600×400 bounds leave 480×280 of room; a 10 m by 4 m frame gives min(48, 70) = 48.
            this.pixelsPerMeter = Math.Min(defaultPixelsPerMeter, Math.Min(room.x / Math.Max(maxX - minX, 1e-9), room.y / Math.Max(maxY - minY, 1e-9)));
            // Centres the frame's bounding box in the bounds. The y term is added because the y
            // axis is flipped.
            this.worldOriginOnScreen = new Vector(
                bounds.width / 2 - (minX + maxX) / 2 * this.pixelsPerMeter,
                bounds.height / 2 + (minY + maxY) / 2 * this.pixelsPerMeter);
        }

        /// <summary>A position in metres.</summary>
        public static Vector world(vector_with_units position) => RenderUtils.worldPt(position);

        static vector_with_units positionAt(Vector world) => new() {
            x = value_with_units.fromDouble(world.x, LengthUnits.Meter.key),
            y = value_with_units.fromDouble(world.y, LengthUnits.Meter.key)
        };

        Matrix worldToScreen => worldToScreenFor(this.interaction.view.Bounds);

        public void panX(double pixels) {
            // panX subtracts from the origin's x and panY adds to its y, so positive values move
            // the content left and down.
            this.worldOriginOnScreen.x -= pixels;
            invalidate();
        }

        public void panY(double pixels) {
            this.worldOriginOnScreen.y += pixels;
            invalidate();
        }

        public void invalidate() {
            this.interaction.view?.SetNeedsLayout();
            this.interaction.view?.invalidate();
        }

        public vector_with_units convertScreenSpaceToRealSpace(Vector screen) {
            var m = this.worldToScreen;
            // The matrix has only a, d, tx and ty set, so it is inverted one axis at a time.
            // Because d is negative, screen (160, 390) maps back to world (2, 3) in the example
            // above.
            return positionAt(new Vector((screen.x - m.tx) / m.a, (screen.y - m.ty) / m.d));
        }

        Vector onScreen(string nodeId) => ((point)world(this.model.nodeDict[nodeId].position)).transformedBy(this.worldToScreen);

        /// <summary>The node under the touch, within the hit distance.</summary>
        public string hitTestNode(Vector screen) => this.model.frame.nodes
            .Select(n => (n.id, distance: (onScreen(n.id) - screen).length))
            .Where(n => n.distance <= HitMath.hitThresholdDistance)
            .OrderBy(n => n.distance).FirstOrDefault().id;

        /// <summary>The beam under the touch, within the hit distance.</summary>
        public frame_connection hitTest(Vector screen) {
            // Each beam is measured from the touch to the segment between its end nodes on screen.
            // Beams within the threshold are kept, and the nearest one is taken.
            var beam = this.model.connections
                .Select(c => (c.id, distance: PointLine.distanceToSegment(screen, onScreen(c.start), onScreen(c.end))))
                .Where(c => c.distance <= HitMath.hitThresholdDistance)
                .OrderBy(c => c.distance).FirstOrDefault();
            // An empty result gives the default tuple, whose id is null, which means nothing was
            // hit.
            return beam.id != null ? this.model.connectionDict[beam.id] : null;
        }

        /// <summary>The selection lets go of what the model no longer has.</summary>
        void forgetStaleSelection() {
            var state = this.interaction.state;
            // The whole selection is cleared if either the selected beam or the selected node is
            // gone from the model.
            if ((state.selectedConnection is string c && !this.model.connectionDict.ContainsKey(c)) || (state.selectedNode is string n && !this.model.nodeDict.ContainsKey(n)))
                this.interaction.stateController.clearSelection();
        }

        /// <summary>Where a beam drawn to the position ends: an existing node within reach, else a new node on the grid.</summary>
        public (string nodeId, vector_with_units position)? getFrameEndFromPosition(vector_with_units position, string exceptNode = null) {
            var p = world(position);
            // The pixel hit threshold is divided by the transform's scaling to give a reach in
            // world units.
            var reach = HitMath.hitThresholdDistance / this.worldToScreen.scaling;
            // exceptNode keeps one node out of the snapping; among the other nodes within reach,
            // the nearest wins.
            var near = this.model.frame.nodes.Where(n => n.id != exceptNode && (world(n.position) - p).length <= reach).OrderBy(n => (world(n.position) - p).length).FirstOrDefault();
            if (near != null) return (near.id, near.position);
            var grid = this.interaction.view.worldIncrementUserUnits;
            // Otherwise each coordinate is rounded to the nearest grid step and no node id is
            // returned. For example, with a step of 0.5, (1.26, 0.74) becomes (1.5, 0.5).
            return (null, positionAt(new Vector(Math.Round(p.x / grid) * grid, Math.Round(p.y / grid) * grid)));
        }

        /// <summary>
        /// A confirmed selection takes precedence over a preselected node.
        /// </summary>
        string selectedNode => this.interaction.state.selectedNode ?? this.interaction.state.preSelectedNode;

        public void toggleHingePaintMode(FrameInteractionController interaction) => interaction.togglePaintMode(edit_mode.hingePaint);

        public void toggleFixedPaintMode(FrameInteractionController interaction) => interaction.togglePaintMode(edit_mode.fixedPaint);

        /// <summary>Turns each selected beam end from fixed to hinged or back.</summary>
        public void toggleHinge(List<(string connectionId, string nodeId)> ends) {
            foreach (var (connectionId, nodeId) in ends) this.edit.toggleHinge(connectionId, nodeId);
        }

        /// <summary>Fixes each selected beam end that is hinged.</summary>
        public void toggleFixed(List<(string connectionId, string nodeId)> ends) {
            // Only hinged ends are toggled, so this call never hinges a fixed end.
            foreach (var (connectionId, nodeId) in ends.Where(e => isHinged(e.connectionId, e.nodeId))) this.edit.toggleHinge(connectionId, nodeId);
        }

        /// <summary>
        /// An end is matched to start by node id, and any other node id reads end_hinged. A beam
        /// that is not in the model counts as not hinged.
        /// </summary>
        public bool isHinged(string connectionId, string nodeId) =>
            this.model.connectionDict.TryGetValue(connectionId, out var c) && (c.start == nodeId ? c.start_hinged : c.end_hinged);

        public void toggleXVisibility() {
            if (selectedNode is string id) this.edit.toggleNodeConstraintX(id);
        }

        public void toggleYVisibility() {
            if (selectedNode is string id) this.edit.toggleNodeConstraintY(id);
        }

        public void toggleRotation() {
            if (selectedNode is string id) this.edit.toggleNodeConstraintRotationZ(id);
        }

        /// <summary>In a paint mode, what a tap does to a hinge or constraint: hinge paint sets it, fixed paint frees it.</summary>
        public HingeModifier currentHingeModifier() => this.interaction.state.mode switch {
            edit_mode.hingePaint => dof => d => d == dof ? 1 : -1,
            edit_mode.fixedPaint => dof => d => d == dof ? 0 : -1,
            _ => null
        };

        /// <summary>Hinges (1) or fixes (0) the beam ends at the node.</summary>
        public void updateHinge(string nodeId, Func<int, int> modify) {
            // modify(1) gives the target state: 1 hinges and 0 fixes. Any other value, such as −1,
            // or a null node leaves everything unchanged.
            if (modify(1) is not (0 or 1) || nodeId == null) return;
            // Every beam that has the node at its start or its end is toggled only when its hinge
            // state differs from the target.
            foreach (var c in this.model.connections.Where(c => c.start == nodeId || c.end == nodeId).ToArray())
                if ((modify(1) == 1) != isHinged(c.id, nodeId)) this.edit.toggleHinge(c.id, nodeId);
        }

        /// <summary>Sets (1) or frees (0) the node's constraints in x, y and rotation (degrees of freedom 1, 2, 3).</summary>
        public void updateConstraints(string nodeId, Func<int, int> modify) {
            if (nodeId == null || !this.model.nodeDict.TryGetValue(nodeId, out var node)) return;
            // Pairs each degree of freedom's current value with its toggle, at index dof − 1: x,
            // then y, then rotation.
            var toggles = new (double constraint, Action<string> toggle)[] {
                (node.constrainX, this.edit.toggleNodeConstraintX), (node.constrainY, this.edit.toggleNodeConstraintY), (node.constrainRotationZ, this.edit.toggleNodeConstraintRotationZ)
            };
            // The stored constraint is clamped to 0..1 and rounded before comparing, so 0.7 counts
            // as set. A result of −1 from the modifier leaves that degree of freedom alone.
            for (var dof = 1; dof <= 3; dof++)
                if (modify(dof) is 0 or 1 && modify(dof) != Math.Round(Math.Clamp(toggles[dof - 1].constraint, 0, 1))) toggles[dof - 1].toggle(nodeId);
        }
    }
}
