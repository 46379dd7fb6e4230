using System;
using jalrofen.config;
using jalrofen.drawing;
using jalrofen.vectors;
using jalrofen.view;
using ixtaro.numerics;
using ixsavo.view.numpad;

namespace ixsavo.view.design.numpad {
    /// <summary>The input's value, how it is shown, and how touching it hooks the numpad to it.</summary>
    partial class ValueWithUnitsInputView : FocusableView {
        value_with_units? _value;
        bool _useInputSigFigs;
        bool touchesEnabled;
        bool _isInFocus;
        readonly symbol_with_quantity _quantity;
        NumpadMode _inputMode;
        value_with_units? _minValue;
        bool _allowsNoValue;
        ValueCommitMode _commitMode;
        ValueMapOption? _valueMap;
        Action _onShow;
        readonly display_controller displayingController = new display_controller();
        feedback_player musicController => new feedback_player(this);

        /// <summary>How a typed value is kept: converted into the input's units, or written back as given.</summary>
        public enum ValueCommitMode { AllowLossyValueTranslation, WriteProp_Back }

        /// <summary>An input of the quantity (its symbol and the kind of value it takes).</summary>
        public ValueWithUnitsInputView(symbol_with_quantity quantity) : this() { _quantity = quantity; }

        public stylesheet baseStyle { get; set; }
        public NumpadMode inputMode { set => _inputMode = value; }
        public value_with_units minValue { set => _minValue = value; }
        public bool allowsNoValue { set => _allowsNoValue = value; }
        public ValueCommitMode commitMode { set => _commitMode = value; }
        public ValueMapOption valueMap { set => _valueMap = value; }
        /// <summary>Called when the user starts changing the value (the numpad is hooked to it).</summary>
        public Action onValueChanging;
        /// <summary>Raised after a new value was typed.</summary>
        public event Action valueChanged;
        public bool isInFocus => _isInFocus;
        public APortableView bgView => this;

        /// <summary>The units of a value not given yet: the reference unit of the input's kind.</summary>
        unit_info defaultUnits => LightweightUserUnitsFacade.createDefaults().unitInfo(_quantity?.quantity ?? MeasurementType.length);

        bool setValue(NumpadState state) {
            if (state == null) return false;
            _value = state._value is double v ? value_with_units.fromDouble(v, state.units ?? _defaultValue?.units ?? defaultUnits) : (value_with_units?)null;
            return true;
        }

        void invalidateLabelRenderingState() => invalidate();

        void raiseValueChanged(value_with_units? value) {
            _onValueChanged?.Invoke(value);
            valueChanged?.Invoke();
        }

        void _onPaint() {
            if (_onReadValue != null) setValue(_onReadValue());
        }

        (double?, double?) _magnitudePair(value_with_units value) => (_valueMap == ValueMapOption.Absolute ? Math.Abs(value.value) : value.value, null);

        string _visibleLabel() {
            var (magnitude, _) = _magnitudePair(_value ?? default);
            // a plain number (a factor) shows no unit, as the results cards show it
            var text = _value is value_with_units v ? jalrofen.app.number_display_formatting.humanReadable.Format(magnitude ?? 0) + (v.units.measurementType == MeasurementType.dimensionless ? "" : " " + v.units.name()) : _emptyValue;
            return _labelFormatter?.Invoke(text, _isInFocus) ?? text;
        }

        /// <summary>The input's box in its style (the editing one while it has the numpad) and its text.</summary>
        void paintValueWithUnits(IGraphics g, double? mag1, double? mag2, string label) {
            var style = _isInFocus ? _editingStyle : _style;
            g.fill_round_rectangle(bounds, style.cornerRadius ?? 4, style.backgroundColor ?? baseStyle.backgroundColor ?? theme.bg3);
            var text = label ?? (mag1 is double m ? m.ToString(System.Globalization.CultureInfo.InvariantCulture) : "");
            var font = style.Font ?? theme.smallBodyFont;
            var size = g.string__size(text, font);
            g.drawText(text, font, new SolidBrush(style.color ?? baseStyle.color ?? theme.foreground), new point(8, (height + size.y) / 2));
        }

        void _updateIndicator(IGraphics g) {
            if (_isInFocus) g.stroke_round_rectangle(bounds, 4, theme.selected, 2);
        }

        /// <summary>The input takes the focus: the numpad is hooked to it through its adapter.</summary>
        void _onTouch() {
            _isInFocus = true;
            onValueChanging?.Invoke();
            _onEditStarted?.Invoke();
            _onShow?.Invoke();
            _numpadController?.triggerStartOrTransferNumpadMode(_viewWithinScroll ?? this, null, _adapter, this, _onPersist);
            setNeedsDisplay();
        }

        void touch() => _onPersist?.Invoke();

        Vector parentSize() => Parent?.frame.size ?? frame.size;

        public void triggerClearInteractionConditionally(FocusableView excludedView) {
            if (ReferenceEquals(excludedView, this)) return;
            _isInFocus = false;
            setNeedsDisplay();
        }

        /// <summary>Where the numpad shows for the input it serves: set the target, and the placement is worked out.</summary>
        class display_controller {
            IPortableView target;
            public event Action onWillShow;
            public rectangle DisplayPlacement { get; set; }
            public IPortableView DisplayTarget { get => target; set { target = value; onWillShow?.Invoke(); } }
        }

        /// <summary>The feedback a touched input gives (a light tap of the device).</summary>
        readonly struct feedback_player {
            readonly ValueWithUnitsInputView view;
            public feedback_player(ValueWithUnitsInputView view) { this.view = view; }
            public void play() => view.native().performHapticFeedback(HapticFeedback.SOFT);
        }
    }
}
