/*
 * Runs a numpad of digit, decimal, back, sign and unit keys with a ruler scroller, kept in step
 * with a value reached through a BindableLabelController. Each key press takes one path: the
 * NumberController updates its value and state, updateModelUsingViewState writes that value to the
 * label and model, updateViewStateFromModelState reads the model back in the display units and
 * reloads picker and ruler, and raiseViewStateChangedEvent sets unit-key visibility and the sign
 * caption. binding must be set before any press, as the write and the read both use it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrofen;
using jalrofen.app;
using jalrofen.config;
using jalrofen.drawing;
using jalrofen.view;
using ixtaro.numerics;
using ixsavo.gesture.design.plot.ruler;
using ixsavo.model.design.plot;
using ixsavo.view.bars;
using ixsavo.view.beam;
using ixsavo.view.layout;
using ixsavo.view.numpad;
using Label = ixsavo.view.beam.Label;

namespace ixsavo.view.design.numpad
{
/// <summary>
/// This is really the "TapeMeasureNumpadPortableView", since nothing about it is touch-specific.
/// All of the destiny lies in the "controller" -- which controls the ViewState **and the model,** when wired up in controller mode.
/// </summary>
internal abstract class NumpadEditPortableView : PortableDraggableTouchContainer
{
    #region fields
    
    readonly NumpadStyles styles = new NumpadStyles();
    NumpadState ModelState;
    /// <summary>
    /// Holds the typed value, its bounds and the entry state that the handlers and visibility rules
    /// read.
    /// </summary>
    readonly NumberController _controller = new NumberController();
    /// <summary>
    /// The units the picker shows; assigned through the units setter at the start of each model
    /// read, before any conversion reads its Value.
    /// </summary>
    unit_info? _units;
    NumpadButton button0;
    NumpadButton button1;
    NumpadButton button2;
    NumpadButton button3;
    NumpadButton button4;
    NumpadButton button5;
    NumpadButton button6;
    NumpadButton button7;
    NumpadButton button8;
    NumpadButton button9;
    NumpadButton buttonDot;
    NumpadButton buttonBack;
    NumpadButton buttonFlipSign;
    RulerScroller rulerScroller;
    /// <summary>
    /// One key per unit of currentUnitButtonType, in MeasurementInfo's order; a key's index here
    /// fixes its grid place.
    /// </summary>
    readonly List<UnitsNumpadButton> unitButtons = new List<UnitsNumpadButton>();
    /// <summary>
    /// Turns true the first time a binding asks for the sign key, so the key is added as a subview
    /// once at most.
    /// </summary>
    bool isFlipSignButtonEnabled;
    bool _useDesktopWorkflow;
    MeasurementType? currentUnitButtonType;
    protected BindableLabelController binding;
    LightweightUserUnitsFacade _unitSettings;
    Label focusedLabel;

    #endregion

    /// <summary>
    /// Two of the "concrete instances" of this class, ShowPlotsAndLoads.NumpadView and HookableNumpadview,
    /// are almost the same, but HookableNumpadview is horizontal instead of vertical. This method, abstract
    /// in this base class, governs the implementation-specific behaviors (mostly having to do with layout, but
    /// also with rulerScroller).
    /// </summary>
    protected abstract bool IsHorizontalNumpadMode { get; }

    NumberController controller => _controller;

    #region setters

    unit_info? units
    {
        set
        {
            // Assigning the units already in use does nothing; updateUnitButtons re-reads the
            // model and assigns units again, and that inner assignment stops here.
            if (!this._units.Equals(value))
            {
                _units = value;
                updateUnitButtons();
            }
        }
    }

    public bool useDesktopWorkflow
    {
        set
        {
            _useDesktopWorkflow = value;
            raiseViewStateChangedEvent();
        }
    }

    protected BindableLabelController labelBinding
    {
        // A binding with enableFlipSignButton adds the sign key; a later binding without it, or
        // null, leaves the key in place.
        set { this.binding = value; if (value?.enableFlipSignButton == true) enableFlipSignButton(); }
    }

    protected LightweightUserUnitsFacade unitSettings
    {
        set { this._unitSettings = value; }
    }

    Label FocusedLabel
    {
        set => focusedLabel = value;
    }

    #endregion

    #region methods

    /// <summary>
    /// Builds the keys in calculator order 7-8-9, 4-5-6, 1-2-3, then 0; the sign key is built here
    /// but added as a subview only by enableFlipSignButton.
    /// </summary>
    public override void create()
    {
        base.create();

        this.background = NumpadStyles.numpadBackground;

        button7 = new NumpadButton(caption: localizable_string._7, digitValue: Digit.k7, styles: (styles.UnitButtonHighlighted, styles.UnitButton));
        button8 = new NumpadButton(caption: localizable_string._8, digitValue: Digit.k8, styles: (styles.UnitButtonHighlighted, styles.UnitButton));
        button9 = new NumpadButton(caption: localizable_string._9, digitValue: Digit.k9, styles: (styles.UnitButtonHighlighted, styles.UnitButton));

        button4 = new NumpadButton(caption: localizable_string._4, digitValue: Digit.k4, styles: (styles.UnitButtonHighlighted, styles.UnitButton));
        button5 = new NumpadButton(caption: localizable_string._5, digitValue: Digit.k5, styles: (styles.UnitButtonHighlighted, styles.UnitButton));
        button6 = new NumpadButton(caption: localizable_string._6, digitValue: Digit.k6, styles: (styles.UnitButtonHighlighted, styles.UnitButton));

        button1 = new NumpadButton(caption: localizable_string._1, digitValue: Digit.k1, styles: (styles.UnitButtonHighlighted, styles.UnitButton));
        button2 = new NumpadButton(caption: localizable_string._2, digitValue: Digit.k2, styles: (styles.UnitButtonHighlighted, styles.UnitButton));
        button3 = new NumpadButton(caption: localizable_string._3, digitValue: Digit.k3, styles: (styles.UnitButtonHighlighted, styles.UnitButton));

        button0 = new NumpadButton(caption: localizable_string._0, digitValue: Digit.k0, styles: (styles.UnitButtonHighlighted, styles.UnitButton));
        buttonDot = new NumpadButton(caption: System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator, digitValue: null, styles: (styles.UnitButtonHighlighted, styles.UnitButton));
        buttonBack = new NumpadButton(caption: "\x232B", digitValue: null, styles: (styles.UnitButtonHighlighted, styles.UnitButton));
        buttonFlipSign = new NumpadButton(caption: "", digitValue: null, styles: (styles.UnitButtonHighlighted, styles.UnitButton));
        rulerScroller = new RulerScroller();
        AddSubviews(button7, button8, button9, button4, button5, button6, button1, button2, button3, button0, buttonDot, buttonBack, rulerScroller);

        var rfont = CrossPlatformGraphics.sysprefont(size: 12.0);
        buttonFlipSign.font = rfont;
    }

    public override void style()
    {
        base.style();

        rulerScroller.theme = NumpadStyles.rulerTheme;
        rulerScroller.style();
    }

    public override void wireEvents()
    {
        base.wireEvents();

        wireUnitButtonEvents();
        wireRulerScroller();
        // Only the ten digit keys get onNumberClick, which reads DigitValue.Value and would throw
        // on the null digit of the other keys.
        foreach (var b in new[] { button0, button1, button2, button3, button4, button5, button6, button7, button8, button9 }) b.onClick = onNumberClick;
        buttonDot.onClick = _ => onDecimalSeparator();
        buttonBack.onClick = _ => onBackButton();
        buttonFlipSign.onClick = _ => onFlipSign();
    }


    void wireUnitButtonEvents()
    {
        foreach (var button in unitButtons)
        {
            button.onClick = _ => unitButtonClick(button);
        }
    }

    void wireRulerScroller()
    {
        // The ruler's edges act as digit keys: its left edge types a 3 and its right edge a 7.
        rulerScroller.leftEdgePressed = _ => onNumberClick(button3);
        rulerScroller.rightEdgePressed = _ => onNumberClick(button7);
    }

    public override void unwireEvents()
    {
        // Clears only the unit-key and ruler handlers before the base class unwires; the digit,
        // decimal, back and sign handlers stay assigned.
        unwireUnitButtonEvents();
        unwireRulerScroller();

        base.unwireEvents();
    }

    void unwireUnitButtonEvents()
    {
        foreach (var button in unitButtons)
        {
            button.onClick = null;
        }
    }

    void unwireRulerScroller()
    {
        rulerScroller.leftEdgePressed = null;
        rulerScroller.rightEdgePressed = null;
    }

    public override void LayoutSubviews()
    {
	    base.LayoutSubviews();
	    // Keys first, then the ruler: below the keys when horizontal, right of the four key
	    // columns otherwise.
	    layoutGridButtons(frame);
		// Set after layoutGridButtons, so this frame replaces any position the grid pass gave the
		// ruler.
		rulerScroller.frame = (IsHorizontalNumpadMode ? NumpadLayout.rulerScrollerFrameForSideNumpad(frame) : NumpadLayout.rulerScrollerFrame(frame));
    }

    void layoutGridButtons(rectangle _frame)
    {
        var dims = NumpadLayout.gridDimsForNumpadButtons();
        var (digitsGridWidthPlusPadding, digitsGridHeightPlusPadding) = NumpadLayout.digitsGridWidthAndHeightPlusPadding();

        foreach (var b in unitButtons)
        {
            var (x, y, _, _) = (b.frame.x, b.frame.y, b.frame.width, b.frame.height);

            b.frame = new rectangle(x, y, b.frame.width, b.frame.height);
        }

        var grid = this.children;
        var keys = new IPortableView[] { button7, button8, button9, button4, button5, button6, button1, button2, button3, buttonFlipSign, button0, buttonDot };
        double x_position = dims.x, y_position = dims.y;

        // Children are visited last-added first; the tagged cases that add to the position start
        // from whatever the previous view left, so this order decides their result.
        foreach (IPortableView v in ((IEnumerable<IPortableView>)grid).Reverse())
        {
            double dims_sizex = dims.sizex;

            // Views whose tag names a special key take the case positions; every other view goes
            // to the grid formula in the default.
            switch((v as NumpadButton)?.tag)
            {
	            case "7_button":
		            x_position = dims.x;
		            y_position = dims.y + digitsGridHeightPlusPadding;
		            break;
	            case "back_button":
	            case "back_button_icon":
	            case "sign_button_icon":
	            case "8_button":
		            x_position = dims.x;
		            y_position = dims.y + 2.0 * digitsGridHeightPlusPadding;
		            break;
	            case "starburst_button":
	            case "inches_button":
	            case "gear_button":
	            case "cancel_button":
	            case "feet_button":
	            case "toggle_tap_endpoint_button":
	            {
		            if(IsHorizontalNumpadMode) {
			            x_position += digitsGridWidthPlusPadding + dims_sizex + dims.paddingX;
		            } else {
			            y_position += -1.0 * digitsGridHeightPlusPadding;
		            }

		            break;
	            }
	            default:
	            {
		            // the keys in rows of three; the back key, then the unit keys, in a fourth column
		            var cell = Array.IndexOf(keys, v);
		            // Back is row 0 and unit key i is row i + 1, four rows per column: the fifth
		            // unit key, row 5, lands at x = 16 + 4·80 = 336, y = 16 + 80 = 96.
		            var row = v == buttonBack ? 0 : unitButtons.IndexOf(v as UnitsNumpadButton) + 1;
		            // With 72-wide keys and 8 spacing each step is 80 from (16, 16): button0,
		            // index 10, goes to column 1, row 3, so x = 96, y = 256.
		            if (cell >= 0) { x_position = dims.x + cell % 3 * digitsGridWidthPlusPadding; y_position = dims.y + cell / 3 * digitsGridHeightPlusPadding; }
		            else if (row >= 0) { x_position = dims.x + (3 + row / 4) * digitsGridWidthPlusPadding; y_position = dims.y + row % 4 * digitsGridHeightPlusPadding; }
		            break;
	            }
            }

            v.frame = new rectangle(x_position, y_position, v.frame.width, v.frame.height);
        }
        this.invalidate();
    }

    /// <summary>
    /// Null bounds keep the controller's current ones, and the ruler receives the resolved bounds.
    /// </summary>
    void setPickerValue(decimal value, decimal? minValue, decimal? maxValue, bool clearPicker, bool usingFps)
    {
        controller.value = value;
        controller.minValue = minValue ?? controller.minValue;
        controller.maxValue = maxValue ?? controller.maxValue;
        rulerScroller.setValue(value, controller.minValue, controller.maxValue, usingFps);
    }

    protected void unsetFocusedLabel()
    {
        focusedLabel = null;
        applyStylesToUnitButtons();
    }

    protected void setFocusedLabel(Label label)
    {
        focusedLabel = label;
        applyStylesToUnitButtons();
    }

    void applyStylesToUnitButtons()
    {
        foreach (var b in unitButtons)
        {
            // Unit keys show when a label is focused in horizontal mode and when none is focused
            // in vertical mode.
            var visibility = (IsHorizontalNumpadMode ? x => x : (Func<bool, bool>)(x => !x))(focusedLabel != null);
            b.isVisible = visibility;
            // With a focused label, a key is active exactly when its unit equals the label's
            // units; with none, each key keeps its activation.
            b.activated = (focusedLabel != null ? b._unitInfo.Equals(focusedLabel.units) : b.activated);
        }
    }

    /// <summary>
    /// Needs binding set and the model's units and measurement type non-null, since their Value is
    /// read. A missing model value counts as 0; bounds become 0 and the model's maximum in display
    /// units, or none.
    /// </summary>
    protected void updateViewStateFromModelState(bool clearPicker = true, bool preferCurrentViewState = false)
    {
        var state = binding.readFromModel();
        // The user's unit for this measurement type wins over the model's; assigning it can
        // rebuild the unit keys and run this method again.
        units = _unitSettings?.unitInfo(type: state.units.Value.measurementType.Value) ?? state.units;
        controller.minValue = 0.0m;
        decimal? maximum = (decimal?)state.MaxValue?.convertTo(_units.Value).value;
        controller.maxValue = maximum;
        // preferCurrentViewState keeps the controller's value instead of replacing it with the
        // model value converted to the display units.
        decimal value = preferCurrentViewState ? controller.value : (decimal)value_with_units.fromDouble(state._value ?? 0, state.units.Value).convertTo(_units.Value).value;
        setPickerValue(value: value, minValue: null, maxValue: null, clearPicker: clearPicker, usingFps: false);
    }

    void updateUnitButtons()
    {
        var mtype = _units.Value.measurementType;
        // Rebuilds the unit keys only when the measurement type changes; the model is re-read
        // either way.
        if(currentUnitButtonType == null || currentUnitButtonType.Value != mtype)
        {
            currentUnitButtonType = mtype;
            _removeUnitButtons();
            _createUnitButtons();
            wireUnitButtonEvents();
        }

        updateViewStateFromModelState();
    }

    /// <summary>
    /// Detaches each key by clearing its Parent; _createUnitButtons empties the list, so this must
    /// run first.
    /// </summary>
    void _removeUnitButtons()
    {
        foreach (var b in unitButtons)
        {
            b.Parent = null;
        }
    }

    void _createUnitButtons()
    {
        unitButtons.Clear();

        foreach(var i in MeasurementInfo.unitInfosForMeasurementOfType(type:currentUnitButtonType.Value))
        {
            string name = i.name();

            var b = new UnitsNumpadButton(caption: name, styles: (styles.UnitButtonHighlighted, styles.UnitButton))
			{
				unitInfo = i
			};

            AddSubview(view: b);

            unitButtons.Add(b);
        }
    }

    void unitButtonClick(UnitsNumpadButton button)
    {
        // Records the tapped unit as the user's choice for the current type, starting from the
        // defaults when none are set.
        this._unitSettings = (this._unitSettings ?? LightweightUserUnitsFacade.createDefaults()).withUnit(this.currentUnitButtonType.Value, button._unitInfo);
        this.binding.writeToModel((double)controller.value, (double)controller.value, button._unitInfo);   // the number typed is in the key's unit
        // Switching units re-reads the model; tapping the key of the units already shown writes
        // but does not re-read.
        this.units = button._unitInfo;
    }

    void commitUserValue(bool clearPicker)
    {
        updateModelUsingViewState();
        updateViewStateFromModelState(clearPicker, preferCurrentViewState: (controller.currentState == NumpadState.closing_decimal || controller.currentState == NumpadState.closing_zero));
        raiseViewStateChangedEvent();
    }

    void updateModelUsingViewState()
    {
        var label = focusedLabel ?? this.binding?.label;

        label.displayValue = controller.value;
        // The label is negative exactly while the controller is in one of the four flipping_sign
        // states.
        label.isNegative = (controller.currentState == NumpadState.flipping_sign_zero_pre_decimal || controller.currentState == NumpadState.flipping_sign_full_pre_decimal || controller.currentState == NumpadState.flipping_sign_zero_post_decimal || controller.currentState == NumpadState.flipping_sign_full_post_decimal);
        // In opening_zero the model gets null, while the non-nullable argument still carries the
        // controller's value.
        this.binding.writeToModel(controller.currentState == NumpadState.opening_zero ? (double?)null : (double)controller.value, (double)controller.value, _units.Value);
    }

    /// <summary>
    /// A focused label supplies the value directly; otherwise it comes from the model, with a
    /// missing value read as 0.
    /// </summary>
    protected void updateModelStateUsingModel()
    {
        if(focusedLabel != null)
        {
            controller.value = focusedLabel.displayValue;
        }
        else
        {
            var loadModel = this.binding.model;
            controller.value = (decimal)(this.binding.readFromModel()._value ?? 0);
        }
    }

    void enableFlipSignButton()
    {
        // Only the first call adds, styles, wires and shows the key, widening it to its ideal
        // width but never below 72.
        if(isFlipSignButtonEnabled == false)
        {
            AddSubview(view : buttonFlipSign);
	        buttonFlipSign.captionColor = NumpadStyles.theme.palette.white;
            buttonFlipSign.style();
            buttonFlipSign.wireEvents();
            buttonFlipSign.isVisible = true;
	        var (mintextwidth, _) = (buttonFlipSign.idealWidth, buttonFlipSign.idealHeight);
            buttonFlipSign.width = Math.Max(buttonFlipSign.width, mintextwidth);
            setNeedsLayout();
        }

        isFlipSignButtonEnabled = true;
    }

    /// <summary>
    /// Retitles the sign key, only in vertical mode: + while any flipping_sign state is active, -
    /// otherwise.
    /// </summary>
    void updateFlipSignButtonVisibility()
    {
        if(isFlipSignButtonEnabled && IsHorizontalNumpadMode == false)
        {
            var title = controller.currentState == NumpadState.flipping_sign_full_post_decimal || controller.currentState == NumpadState.flipping_sign_full_pre_decimal || controller.currentState == NumpadState.flipping_sign_zero_post_decimal || controller.currentState == NumpadState.flipping_sign_zero_pre_decimal ? "+" : "-";
            buttonFlipSign.text = title;
        }
    }

    #endregion

    #region event handling

    /// <summary>
    /// Each key handler runs the same four steps. Back keeps the controller's value when the state
    /// becomes opening_zero; decimal does so for opening_decimal.
    /// </summary>
    void onBackButton()
    {
        controller.onDelete();
        updateModelUsingViewState();
        updateViewStateFromModelState(preferCurrentViewState: controller.currentState == NumpadState.opening_zero);
        raiseViewStateChangedEvent();
    }

    void onDecimalSeparator()
    {
        controller.onDecimal();
        updateModelUsingViewState();
        updateViewStateFromModelState(preferCurrentViewState: controller.currentState == NumpadState.opening_decimal);
        raiseViewStateChangedEvent();
    }

    void onNumberClick(IPortableView _button)
    {
        // The cast and DigitValue.Value both throw unless the sender is a NumpadButton with a
        // digit.
        var button = (ixsavo.view.design.numpad.NumpadButton)_button;
        var digit = button.DigitValue.Value;
        _onDigitInput(d: digit);
    }

    void _onDigitInput(Digit d)
    {
        controller.onDigit(d: d);
        updateModelUsingViewState();
        updateViewStateFromModelState(clearPicker: false);
        raiseViewStateChangedEvent();
    }

    void onFlipSign()
    {
        controller.onNegative();
        updateModelUsingViewState();
        updateViewStateFromModelState();
        raiseViewStateChangedEvent();
    }

    void raiseViewStateChangedEvent()
    {
        var isOpeningDecimal = controller.currentState == NumpadState.opening_decimal;
        var isOpeningZero = controller.currentState == NumpadState.opening_zero;
        var isClosingDecimal = controller.currentState == NumpadState.closing_decimal;
        var isClosingZero = controller.currentState == NumpadState.closing_zero;
        // Shown in desktop workflow, in opening_decimal or closing_decimal, or in opening_zero for
        // the current units' key only; this overrides applyStylesToUnitButtons.
        this.unitButtons.ForEach(_ => _.isVisible = (_useDesktopWorkflow || isClosingDecimal || isOpeningDecimal || (isOpeningZero && _._unitInfo.Equals(_units))));
        updateFlipSignButtonVisibility();
    }

    #endregion

    /// <summary>
    /// A unit key without a digit; the write-only unitInfo setter fills _unitInfo, which the numpad
    /// reads directly.
    /// </summary>
    class UnitsNumpadButton : NumpadButton
    {
        internal unit_info _unitInfo;

        public UnitsNumpadButton(string caption, (stylesheet highlighted, stylesheet unHighlighted) styles) : base(caption: caption, digitValue: null, styles: styles)
        {
        }

        public unit_info unitInfo
        {
            set { this._unitInfo = value; }
        }
    }
}
}
