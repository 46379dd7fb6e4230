using jalrofen.app;
using jalrofen.drawing;
using ixtaro.numerics;
using ixsavo.model.design;
using ixsavo.model.solver;
using ixsavo.view.numpad;
using ixsavo.view.shared;
using System;
using System.Runtime;
using System.Threading;

namespace ixsavo.view.beam {
    abstract class BindableLabelController : IBindableLabelController {
        readonly Label _label = new Label();
        System.Threading.Timer cursorTimer;
        bool _isHooked;
        value_with_units _markerValue;
        bool _enableFlipSignButton, _displayNegativeSign;
        System.Action _onStoppedEditing;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public abstract void invalidate();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public abstract void writeToModel(double? nullableValue, double nonNullableValue, unit_info units);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public abstract NumpadState readFromModel();
        public Label Label { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get => _label; }

        public bool isHooked { get => _isHooked; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] private set => _isHooked = value; }

        public value_with_units MarkerValue { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _markerValue = value; }
        public virtual bool enableFlipSignButton { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _enableFlipSignButton = value; }
        public virtual bool displayNegativeSign { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _displayNegativeSign = value; }
        public System.Action onStoppedEditing { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _onStoppedEditing = value; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void startBlinking() { }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void onStopEditing() { }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void onCursorTimerTick(object state) { }
    }
}
