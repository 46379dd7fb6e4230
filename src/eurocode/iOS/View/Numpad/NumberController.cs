/*
 * Edits a number typed on a numpad, digit by digit. The digits live in a NumberModel as whole and
 * decimal lists: value rebuilds the decimal from them, and its setter splits a decimal back into
 * digits. editingState says which list the next digit goes to. currentState turns that, the sign
 * and the digit counts into one of the shared NumpadState instances.
 */
using System.Collections.Generic;
using System.Linq;

namespace ixsavo.view.numpad
{
  internal class NumberController
  {
    //=========================
    // internal state
    //=========================

    readonly NumberModel model = new NumberModel { isPositive = true, wholePart = new List<Digit>(), decimalPart = new List<Digit>() };
    /// <summary>
    /// Counts the whole and decimal digits together.
    /// </summary>
    internal const int MAX_DIGITS = 12;
    EditingState editingState;

    enum EditingState
    {
      Whole,
      Fractional,
    }

    public decimal? minValue { get; set; }
    public decimal? maxValue { get; set; }

    /// <summary>The number the typed digits make; setting it puts its digits in the model (the same number leaves the typing as it is: a decimal point or sign just typed stays).</summary>
    public decimal value
    {
      get
      {
        // Example: whole digits 1 and 2 with decimal digit 5 give 12 + 5 × 0.1 = 12.5, or −12.5
        // when the number is not positive.
        decimal v = 0, scale = 1;
        foreach (var d in model.wholePart) v = v * 10 + (int)d;
        foreach (var d in model.decimalPart) v += (int)d * (scale /= 10);
        return model.isPositive ? v : -v;
      }
      set
      {
        if (value == this.value) return;
        model.isPositive = value >= 0;
        var text = System.Math.Abs(value).ToString(System.Globalization.CultureInfo.InvariantCulture);
        var parts = text.Split('.');
        // Leading zeros of the whole part and trailing zeros of the decimal part are dropped. 0.50
        // gives no whole digits and one decimal digit 5, and zero leaves both lists empty.
        model.wholePart = parts[0].TrimStart('0').Select(c => (Digit)(c - '0')).ToList();
        model.decimalPart = (parts.Length > 1 ? parts[1].TrimEnd('0') : "").Select(c => (Digit)(c - '0')).ToList();
        editingState = model.decimalPart.Count > 0 ? EditingState.Fractional : EditingState.Whole;
      }
    }

    /// <summary>Where the editing stands: in the whole or the decimal part, with or without digits there, and the sign.</summary>
    public NumpadState currentState
    {
      get
      {
        var fractional = editingState == EditingState.Fractional;
        if (!model.isPositive)
        {
          var zero = model.wholePart.Count + model.decimalPart.Count == 0;
          return fractional
            ? (zero ? NumpadState.flipping_sign_zero_post_decimal : NumpadState.flipping_sign_full_post_decimal)
            : (zero ? NumpadState.flipping_sign_zero_pre_decimal : NumpadState.flipping_sign_full_pre_decimal);
        }
        if (fractional) return model.decimalPart.Count == 0 ? NumpadState.opening_decimal : NumpadState.closing_decimal;
        return model.wholePart.Count == 0 ? NumpadState.opening_zero : NumpadState.closing_zero;
      }
    }

    public void onDigit(Digit d)
    {
      if (model.wholePart.Count + model.decimalPart.Count >= MAX_DIGITS) return;
      var part = editingState == EditingState.Fractional ? model.decimalPart : model.wholePart;
      // A leading zero is not stored, so the whole part never starts with 0.
      if (part == model.wholePart && part.Count == 0 && d == Digit.k0) return;
      part.Add(d);
      // A digit that takes the magnitude above maxValue is removed again; with maxValue 100,
      // typing 5 after 10 leaves 10.
      if (maxValue != null && System.Math.Abs(value) > maxValue) part.RemoveAt(part.Count - 1);
    }

    public void onDelete()
    {
      // Deletion steps back through the input: decimal digits first, then the decimal point, then
      // whole digits. With nothing left, it resets the sign to positive.
      if (editingState == EditingState.Fractional)
      {
        if (model.decimalPart.Count > 0) model.decimalPart.RemoveAt(model.decimalPart.Count - 1);
        else editingState = EditingState.Whole;
      }
      else if (model.wholePart.Count > 0) model.wholePart.RemoveAt(model.wholePart.Count - 1);
      else model.isPositive = true;
    }

    public void onDecimal() => editingState = EditingState.Fractional;

    public void onNegative() => model.isPositive = !model.isPositive;
  }
}
