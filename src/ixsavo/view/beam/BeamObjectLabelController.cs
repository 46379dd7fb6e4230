/*
 * Binds one numeric label of a load or support on the beam to its model value, with MarkerType
 * choosing which value. readFromModel fills a NumpadState from the model, and writeToModel sends
 * an entered value back. Both switch on the model's runtime type: distributed loads go to a shared
 * DistributedForceLabelService, while a point load's magnitude or a point object's position is
 * read or written directly. Both need viewModelController set first. loadView supplies the beam
 * view that runs the update and tells whether a distributed load is drawn flipped, and redraws go
 * through the onInvalidate callback.
 */
using beamer.model.render;
using jalrofen.config;
using jalrofen.drawing;
using ixtaro.numerics;
using ixsavo.view.beam.controller;
using System;
using ixsavo.model.design.loads;
using ixsavo.view.beam.loads;
using ixsavo.view.numpad;

namespace ixsavo.view.beam {
    internal partial class BeamObjectLabelController : BindableLabelController, IBeamObjectLabelController, IBeamViewLabelController, IBindableLabelController, ISelectableController {
        /// <summary>
        /// One service instance is shared by every label of this type.
        /// </summary>
        static readonly DistributedForceLabelService distributedForceLabelService = new DistributedForceLabelService();
        MarkerType _markerType;
        LoadOrSupportInteractionController _viewModelController;
        System.Action _onInvalidate;
        readonly LoadView loadView;
        public MarkerType MarkerType { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _markerType = value; }
        public LoadOrSupportInteractionController viewModelController { get => _viewModelController; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _viewModelController = value; }
        public bool allowEditing { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get => false; }
        value_with_units beamLength { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get => _viewModelController.beamLength; }
        public System.Action onInvalidate { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _onInvalidate = value; }

        /// <summary>A label of one of the load view's values (which one, MarkerType says).</summary>
        public BeamObjectLabelController(LoadView loadView) { this.loadView = loadView; }

        /// <summary>
        /// False for any load view that is not a DistributedForceView, so only distributed loads
        /// can pass a flip to the service.
        /// </summary>
        bool isFlipped => (loadView as DistributedForceView)?.isFlipped ?? false;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void invalidate() { _onInvalidate?.Invoke(); }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void writeToModel(double? nullableValue, double nonNullableValue, unit_info units) {
            // A non-null nullableValue wins, otherwise nonNullableValue is used: 2.5 with fallback
            // 0 writes 2.5, and null with fallback 0 writes 0.
            var value = nullableValue ?? nonNullableValue;
            var model = _viewModelController.Model;
            var written = value_with_units.fromDouble(value, units);
            // The change runs as a callback inside the beam view model controller's updateModel,
            // on the model reference read just above.
            loadView.beamView.controller.beamViewModelController.updateModel(model, () => {
            // Cases are tried in order and the first match wins, so a model matching LoadModelEx
            // never reaches the LoadModel case. A LoadModel whose marker is not Magnitude1 is
            // still tested against SinglePointThingOnABeam, and a model matching no case is left
            // unchanged.
            switch (model) {
                case LoadModelEx distributed:
                    distributedForceLabelService.writeToModel(distributed, _markerType, value, units, beamLength, isFlipped);
                    break;
                case LoadModel load when _markerType == MarkerType.Magnitude1:
                    load.magnitude = written;
                    break;
                case SinglePointThingOnABeam point:
                    point.position = written;
                    break;
            }
            });
            // Runs after updateModel returns, whichever case matched.
            _viewModelController.onLabelValueChange();
        }

        public override NumpadState readFromModel() {
            var state = new NumpadState();
            // Uses the same case order as writeToModel; when nothing matches, the NumpadState is
            // returned exactly as constructed.
            switch (_viewModelController.Model) {
                case LoadModelEx distributed:
                    distributedForceLabelService.readFromModel(state, distributed, _markerType, beamLength, isFlipped);
                    break;
                case LoadModel load when _markerType == MarkerType.Magnitude1:
                    state._value = load.magnitude.value;
                    state.units = load.magnitude.units;
                    break;
                case SinglePointThingOnABeam point:
                    state._value = point.position.value;
                    state.units = point.position.units;
                    break;
            }
            return state;
        }

        public override bool enableFlipSignButton { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { } }
    }
}
