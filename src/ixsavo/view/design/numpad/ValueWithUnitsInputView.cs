using System;
using beamer.core.ui;
using jalrofen.app;
using jalrofen.config;
using jalrofen.core.config;
using jalrofen.core.primitives;
using jalrofen.core.collections;
using jalrofen.drawing;
using jalrofen.view;
using ixtaro.drawing.structuredtext;
using ixtaro.numerics;
using ixsavo.view.beam;
using ixsavo.view.beam.labelicon;
using ixsavo.view.controllers;
using ixsavo.view.numpad;
using static jalrofen.drawing.GraphicsExtensions;
using static ixsavo.view.numpad.EditStyle;

namespace ixsavo.view.design.numpad {
    /// <summary>
    /// A "numpad-enabled" freestanding value input editor. These can be used by themselves, i.e. to input beam
    /// segment spans, or multiple instances of them can be placed into a row or column
    /// structure for complex inputs. Several of these are cumulatively used to implement
    /// the load cell input view (a fairly complex UI) and the input editor bar (which allows
    /// users to set up/define the parameters of a variable load.)
    /// </summary>
    partial class ValueWithUnitsInputView : APortableView {
        user_context _userContext = new user_context();
        string _analyticsEventName;
        stylesheet _style;
        stylesheet _editingStyle;
        stylesheet _subtleStyle;
        BindableLabelControllerAdapter _adapter;
        bool _isReadOnly;
        bool _allowNull;
        APortableView _viewWithinScroll;
        InputFocusController _numpadController;

        value_with_units? lastValueSet;

        user_context userContext { set => _userContext = (value); }
        public string analyticsEventName { set => _analyticsEventName = value; }
        public stylesheet style { set => _style = value; }
        stylesheet editingStyle { set => _editingStyle = value; }
        public stylesheet subtleStyle { set => _subtleStyle = value; }
        public BindableLabelControllerAdapter adapter { set => _adapter = value; }

        public bool isReadOnly { set => _isReadOnly = value; }
        public bool allowNull { set => _allowNull = value; }

        /// <summary>
        /// within scroll view - if provided - controls allowing for proper scroll behavior as user starts interacting with numpad.
        /// A given vertical scroll view might have any number of these input views; to properly position the LHS of the frame
        /// in which whatever width values need to be displayed/inputted, we need to make sure the top left of the corresponding numpad element is properly positioned.
        /// </summary>
        public APortableView viewWithinScroll { set => _viewWithinScroll = value; }
        public InputFocusController numpadController { set => _numpadController = value; }
        string _semantic;
        public string semantic { set => _semantic = value; }
        Func<string, bool, string> _labelFormatter;
        /// <summary>
        /// callback to format Value (assumed to be in default display units) into a display string
        /// </summary>
        public Func<string, bool, string> labelFormatter { set => _labelFormatter = value; }
        StructuredText _structuredCaption;
        /// <summary>
        /// this class is the rendering of this UIElement's "state," which is often larger than the value (i.e. we dispaly an error state)
        /// </summary>
        public StructuredText structuredCaption { set => _structuredCaption = value; }

        Action<value_with_units?> _onValueChanged;
        public Action<value_with_units?> onValueChanged { get => _onValueChanged; set => _onValueChanged = (value); }
        Action _onPersist;
        public Action onPersist { set => _onPersist = value; }
        public NumpadState value {
            get => _adapter.readFromModel();
            set {
                // setValue must accept the state. The label rendering is invalidated before the
                // redraw so the new value and units show.
                Assert.check(setValue(value), "badly-formed value");
                invalidateLabelRenderingState();
                setNeedsDisplay();
            }
        }
        /// <summary>The value the view shows (none: empty), and its style, as the cards set them.</summary>
        public value_with_units? Value { set => this.value = value is value_with_units v && shown(v) is var s ? new NumpadState { _value = s.value, units = s.units } : NumpadState.empty; }
        Func<LightweightUserUnitsFacade> _userUnits;
        /// <summary>The user's units: a value is shown, and typed, in the user's unit of its kind.</summary>
        public Func<LightweightUserUnitsFacade> userUnits { set => _userUnits = value; }
        /// <summary>
        /// Converts only a value that has a measurement type, is not dimensionless and has user
        /// units available; any other value is shown as given.
        /// </summary>
        value_with_units shown(value_with_units v) =>
            v.measurementType is MeasurementType type && type != MeasurementType.dimensionless && _userUnits?.Invoke() is LightweightUserUnitsFacade units ? v.convertTo(units.unitInfo(type)) : v;
        public stylesheet Style { set => style = value; }
        NumpadState _hideNumpadValue = NumpadState.empty;
        Func<NumpadState> _onReadValue;
        /// <summary>
        /// reads in value state from view which initialized these ValueWithUnitsInputViews
        /// </summary>
        public Func<NumpadState> onReadValue { set => _onReadValue = value; }
        /// <summary>
        /// default value to be displayed in the input view before the user has explicitly given input
        /// e.g. a certain default vertical load if not otherwise specified
        /// </summary>
        value_with_units? _defaultValue;
        Action _onEditStarted;
        public value_with_units? defaultValue { set => _defaultValue = (value); }
        /// <summary>
        /// Triggered when editing starts via this numpad view
        /// </summary>
        public Action onEditStarted { set => _onEditStarted = value; }
        LabelIcon _labelIcon;
        bool _enableFlipSignButton;
        public bool enableFlipSignButton { set => _enableFlipSignButton = (value); }

        public LabelIcon labelIcon { set => _labelIcon = value; }
        public bool useInputSigFigs { set => _useInputSigFigs = value; }

        #region true value stuff
        /// <summary>
        /// Links the numpad controller to this view. Its view field must point at the view it
        /// serves, or every call here fails.
        /// </summary>
        public class BindableLabelControllerAdapter : BindableLabelController {
            public ValueWithUnitsInputView view;
            public override void invalidate() {
                Assert.check(view._adapter != null);
                // The controller's value comes from onReadValue when that is set, else from the
                // view's own value, default or zero.
                Assert.check(view.setValue(_readControllerValue()), "was the object asked to renderer with a badly formed value?");

                // this is for the unit caption - this is why the ValueWithUnitsInputView's renderer must be invalidated.
                view.invalidateLabelRenderingState();
                view.setNeedsDisplay();
            }

            public override void writeToModel(double? nullableValue, double nonNullableValue, unit_info units) {
                // A null survives only when allowNull is set; otherwise nonNullableValue is stored
                // even if the nullable one is null.
                view._value = view._allowNull && nullableValue == null ? (value_with_units?)null : value_with_units.fromDouble(nonNullableValue, units);
                // Listeners are told the value only after the view holds it, so they see the same
                // value the view shows.
                view._adapter._updateControllerValue(view._value);
                view.invalidateLabelRenderingState();
                view.setNeedsDisplay();
            }

            /// <summary>The input's value as the numpad reads it: the typed one, else the default, else zero in the input's units.</summary>
            public override NumpadState readFromModel() {
                // E.g. with nothing typed and no default, the numpad starts at 0 in defaultUnits.
                // The minimum value travels with it.
                var v = view._value ?? view._defaultValue ?? value_with_units.fromDouble(0, view.defaultUnits);
                return new NumpadState { _value = v.value, units = v.units, MinValue = view._minValue };
            }

            NumpadState _readControllerValue() => view._onReadValue?.Invoke() ?? readFromModel();

            void _updateControllerValue(value_with_units? value) => view.raiseValueChanged(value);
        }
        #endregion

        #region API for standalone use
        public ValueWithUnitsInputView() {
            touchesEnabled = true;
            // The adapter gets a back reference so it can write into this view.
            _adapter = new BindableLabelControllerAdapter();
            _adapter.view = this;
        }

        public override void wireEvents() {
            displayingController.onWillShow += () => {
                // x is the frame's left edge in unscaled units plus a tenth of the parent width,
                // e.g. left 40 at scale factor 2 with a 400-wide parent gives 20 + 40 = 60.
                double xlocation = (_frame.left / ViewContentScaleFactor) + parentSize().x / 10d;
                double ylocation = _labelIcon == null ? ((_frame.bottom) / ViewContentScaleFactor) : ((_frame.bottom) / ViewContentScaleFactor) + 10;
                // With a label icon, the numpad sits 10 below the frame and is parent width / 1.2
                // wide. Without one it starts at the frame's top, is parent width / 1.4 wide, and
                // loses the frame's bottom from its height.
                if (_labelIcon != null) {
                    displayingController.DisplayPlacement = new rectangle(xlocation, ylocation, parentSize().x / 1.2, parentSize().y);
                } else {
                    displayingController.DisplayPlacement = new rectangle(xlocation, _frame.top / ViewContentScaleFactor, parentSize().x / 1.4, parentSize().y - _frame.bottom / ViewContentScaleFactor
                    );
                }
                musicController.play();

            };
            _onShow += () => {
                System.Diagnostics.Debug.WriteLine($"displaybeamvalueinput_{_analyticsEventName}");
            };
        }

        /// <summary>
        /// note - this gets called numerous times
        /// </summary>
        public override void unwireEvents() {
        }
        #endregion
        #region rendering

        #region scaffolding

        string _emptyValue;
        public string emptyValue { set => _emptyValue = value; }
        #endregion
        public override void paint(IGraphics g) {
            _onPaint();
            base.paint(g);
            g.enableHighQualityAntialiasing();

            if (_value is value_with_units actualValue) {
                var (mag1, mag2) = _magnitudePair(actualValue);
                paintValueWithUnits(g, mag1, mag2, _visibleLabel());
            }
            else {
                // With no value, the default magnitudes are used and emptyValue is drawn in place
                // of a zero.
                var (mag1, mag2) = _magnitudePair(default);
                paintValueWithUnits(g, mag1, mag2, _emptyValue); // make the zero invisible to represent nothing displayed
            }
            _updateIndicator(g);
        }

        protected override void touchesEnded(touch_args args) {
            // Touches do nothing on a read-only view or one without an adapter. The value is
            // persisted before this view becomes the numpad's target.
            if (_adapter != null && !_isReadOnly) {
                // ok, now show the screen...
                _onTouch();
                _onPersist?.Invoke();   // persist the current value
                displayingController.DisplayTarget = this;
            }
        }

        /// <summary>
        /// write models back up and touch this view (in case one of its ancestors watches for view model changes)
        /// </summary>
        void saveModel() {

            // Only a view holding a value is touched; an empty one is left alone.
            if (_value is value_with_units value)
                touch();
        }
        #endregion
    }
}
