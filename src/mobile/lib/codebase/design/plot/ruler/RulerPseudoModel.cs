using ixtaro.numerics;
using ixsavo.model.design.loads;

namespace ixsavo.view.design.plot.ruler
{
internal class RulerPseudoModel : SinglePointThingOnABeam, IThingOnABeam
{
    #region fields

    public string id { get; }
    value_with_units _position;
    unit_info _rightSideDisplayUnits;

    #endregion

    #region setters

    public value_with_units position
    {
        set { this._position = value; }
    }

    public value_with_units displayReferencePosition
    {
        get
        {
            value_with_units ret = _position;
            ret.displayUnits = _rightSideDisplayUnits;
            return ret;
        }
    }

    public unit_info rightSideDisplayUnits
    {
        set { _rightSideDisplayUnits = value; }
    }

    public string type { get; }
    #endregion
}
}
