using ixtaro.numerics;
using ixsavo.model.design.loads;

namespace ixsavo.view.design.plot.ruler
{
internal class RulerPseudoModel : SinglePointThingOnABeam, IThingOnABeam
{
    #region fields

    /// <summary>
    /// id and type are get-only with no initializer, so they stay null.
    /// </summary>
    public string id { get; }
    value_with_units _position;
    unit_info _rightSideDisplayUnits;

    #endregion

    #region setters

    public value_with_units position
    {
        get => _position;
        set { this._position = value; }
    }

    /// <summary>
    /// This gives position with rightSideDisplayUnits as its display units, for the labels to show.
    /// </summary>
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
        get => _rightSideDisplayUnits;
        set { _rightSideDisplayUnits = value; }
    }

    public string type { get; }

    /// <summary>The ruler's place along the beam, in its units; the vertical ruler's range over the section.</summary>
    public double CenterValue => _position.value;
    public (double min, double max)? MinMax { get; set; }

    /// <summary>Tells the ruler's views that its model changed under them.</summary>
    public System.Action onReload;
    /// <summary>
    /// It does nothing while no view has hooked onReload.
    /// </summary>
    public void Reload() => onReload?.Invoke();
    #endregion
}
}
