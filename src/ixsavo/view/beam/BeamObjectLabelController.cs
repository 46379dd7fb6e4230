using beamer.model.render;
using jalrofen.config;
using jalrofen.drawing;
using ixtaro.numerics;
using ixsavo.view.beam.controller;
using System;

namespace ixsavo.view.beam {
    internal partial class BeamObjectLabelController : BindableLabelController, IBeamObjectLabelController, IBeamViewLabelController, IBindableLabelController, ISelectableController {
        static readonly DistributedForceLabelService distributedForceLabelService;
        MarkerType _markerType;
        LoadOrSupportInteractionController _viewModelController;
        System.Action _onInvalidate;
        public MarkerType MarkerType { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _markerType = value; }
        public LoadOrSupportInteractionController viewModelController { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _viewModelController = value; }
        public bool allowEditing { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get => false; }
        value_with_units beamLength { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get => _viewModelController.design.length; }
        public System.Action onInvalidate { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _onInvalidate = value; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void invalidate() { }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void writeToModel(double? nullableValue, double nonNullableValue, unit_info units) { }

        public override bool enableFlipSignButton { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { } }
    }
}
