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
            this._controller.apply(this._controller.model with {
            }, null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void addConnection((string _, vector_with_units) a, (string _, vector_with_units) b, bool initHinged) {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void deleteConnection(string id) {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void tryDeleteNode(string id) {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void movingNode(string id, vector_with_units newLocation) {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void finishedMovingNode(string id, string mergeId) {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void toggleHinge(string connectionId, string nodeId) {
            if (this._controller.model.connections.TryGetValue(connectionId, out var connection)) {
                var newConnection = connection with {
                    start_hinged = (connection.start == nodeId) != connection.start_hinged && connection.end_hinged,
                    end_hinged = (connection.end == nodeId) != connection.end_hinged && connection.start_hinged
                };

                this._controller.apply(this._controller.model with {
                }, null);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void toggleNodeConstraintX(string nodeId) {
            maybeToggleNode(node => node with { constrainX = node.constrainX.squish(0, 1).round() == 0.0 ? 1.0 : 0.0 });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void toggleNodeConstraintY(string nodeId) {
            maybeToggleNode(node => node with { constrainY = node.constrainY.squish(0, 1).round() == 0.0 ? 1.0 : 0.0 });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void toggleNodeConstraintRotationZ(string nodeId) {
            maybeToggleNode(node => node with { constrainRotationZ = node.constrainRotationZ.squish(0, 1).round() == 0.0 ? 1.0 : 0.0 });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void onBeamModelChangedInFrameEditor(string beamId) {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void onBeamModelChangedInBeamPanel(BeamAnalysisModel design, PersistedCrossSectionModel section) {
        }
    }
}
