/*
 * Lets a label edit the ruler's position: writeToModel stores the typed number in the reference
 * location, calls back, and refreshes the display location from the RulerPseudoModel.
 */
using System;
using jalrofen.config;
using jalrofen.drawing;
using ixtaro.numerics;
using ixsavo.view.bars;
using ixsavo.view.beam;
using Label = ixsavo.view.beam.Label;

namespace ixsavo.view.design.plot.ruler
{
internal partial class RulerEditLabelController : BindableLabelController, ISelectableController
{
    #region fields

    DiagramsView _diagramsView;
    Action _onInvalidate;
    Action _onLabelValueChanged;
    value_with_units _maxValue;
    bool _isRightSideLabel;

    #endregion

    #region setters

    public DiagramsView diagramsView
	{
		set { this._diagramsView = value; }
	}
	
	public Action onInvalidate
	{
		set { this._onInvalidate = value; }
	}

	public Action onLabelValueChanged
	{
		set { this._onLabelValueChanged = value; }
	}

    public value_with_units maxValue
    {
        set { this._maxValue = value; }
    }

    public bool isRightSideLabel
    {
        set { this._isRightSideLabel = value; }
    }

	// Model
	RulerPseudoModel rulerModel => ((RulerPseudoModel)modelAsIThingOnABeam);
	
	#endregion
	
	#region methods
	
	public override void invalidate()
	{
		// Dynamic display locations are off while the reference location is replaced from the
		// model, then turned back on.
		dynamicDisplayLocations = false;
		displayReferenceLocation = rulerModel.displayReferencePosition;
		dynamicDisplayLocations = true;
	}

    public override void writeToModel(double? a, double nonNullableValue, unit_info units)
    {
        // Only nonNullableValue is used, read in the reference location's display units; the
        // nullable value and units arguments do not change the result.
        double positionToSet = nonNullableValue;
        value_with_units valueToSet = value_with_units.get(displayReferenceLocation.displayUnits, positionToSet);

        displayReferenceLocation.updateValue(valueToSet);
        // Both callbacks must be set before any write, as they are invoked without a null check.
        _onLabelValueChanged();
        invalidate();
        _onInvalidate();
    }

    #endregion
}
}
