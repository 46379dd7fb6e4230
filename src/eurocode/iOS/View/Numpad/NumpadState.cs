/*
 * Names the numpad's editing states as shared static instances, each told apart by its semantic
 * name. NumberController returns these same objects, so callers can compare them by reference. An
 * instance can also carry units, bounds, whether the minimum is exclusive, and a validator, which
 * this class keeps but does not read itself.
 */
using System;
using ixtaro.numerics;

namespace ixsavo.view.numpad
{
  internal class NumpadState
  {
    //=========================
    // internal state
    //=========================

    unit_info? unitInfo;
    string semanticName;
    value_with_units? minValue;
    bool isMinValueExclusive;
    value_with_units? maxValue;
    System.Func<value_with_units, bool> validator;

    public double? _value;

    //=========================
    // properties
    //=========================

    public unit_info? units { get => unitInfo; set{ unitInfo = value; } }
    public string semantic { set{ semanticName = value; } }
    public value_with_units? MinValue { get => minValue; set{ minValue = value; } }
    public bool minValueIsExclusive { set{ isMinValueExclusive = value; } }
    public value_with_units? MaxValue { get => maxValue; set{ maxValue = value; } }
    public System.Func<value_with_units, bool> onValidate { set{ validator = value; } }

    //=========================
    // editing states of the numpad
    //=========================

    public static readonly NumpadState empty = new NumpadState { semantic = "empty" };
    /// <summary>
    /// NumberController.currentState returns this state or one of the seven after it, never empty.
    /// </summary>
    public static readonly NumpadState opening_zero = new NumpadState { semantic = "opening_zero" };
    public static readonly NumpadState closing_zero = new NumpadState { semantic = "closing_zero" };
    public static readonly NumpadState opening_decimal = new NumpadState { semantic = "opening_decimal" };
    public static readonly NumpadState closing_decimal = new NumpadState { semantic = "closing_decimal" };
    /// <summary>
    /// These are used while the number is negative: the zero forms mean no digits have been
    /// entered, and pre and post mean before or after the decimal point.
    /// </summary>
    public static readonly NumpadState flipping_sign_zero_pre_decimal = new NumpadState { semantic = "flipping_sign_zero_pre_decimal" };
    public static readonly NumpadState flipping_sign_full_pre_decimal = new NumpadState { semantic = "flipping_sign_full_pre_decimal" };
    public static readonly NumpadState flipping_sign_zero_post_decimal = new NumpadState { semantic = "flipping_sign_zero_post_decimal" };
    public static readonly NumpadState flipping_sign_full_post_decimal = new NumpadState { semantic = "flipping_sign_full_post_decimal" };
  }
}
