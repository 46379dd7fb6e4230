using ixtaro.numerics;
using ixsavo.model.design.loads;
using ixsavo.view.numpad;

namespace ixsavo.view.design.plot.ruler
{
/// <summary>The ruler label's model side: the thing it reads (the ruler), the position it shows, and its numpad state.</summary>
internal partial class RulerEditLabelController
{
    /// <summary>The ruler the label belongs to.</summary>
    public IThingOnABeam modelAsIThingOnABeam;

    /// <summary>The position the label shows, in its display units.</summary>
    value_with_units displayReferenceLocation;

    /// <summary>Whether the shown position follows the ruler as it moves (off while it is being set).</summary>
    bool dynamicDisplayLocations = true;

    public override NumpadState readFromModel() => new NumpadState
    {
        _value = displayReferenceLocation.value,
        units = displayReferenceLocation.units,
        MinValue = value_with_units.fromDouble(0, displayReferenceLocation.units),
    };
}
}
