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

    public unit_info? units { set{ unitInfo = value; } }
    public string semantic { set{ semanticName = value; } }
    public value_with_units? MinValue { set{ minValue = value; } }
    public bool minValueIsExclusive { set{ isMinValueExclusive = value; } }
    public value_with_units? MaxValue { set{ maxValue = value; } }
    public System.Func<value_with_units, bool> onValidate { set{ validator = value; } }
  }
}
