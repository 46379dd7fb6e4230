/*
 * Shows and edits the flexure check's limits. Each input's edit goes to its own Limits setter,
 * with this card and its design. receiveProps refills all three inputs from the design's limits
 * and hides whichever factor the design method does not use.
 */
using jalrofen.apps.view;
using ixsavo.view.design.controller.edit;
using ixsavo.view.design.numpad;

namespace ixsavo.view.design.cards
{
    /// <summary>The flexure check's limits: its safety (ASD) or resistance (LRFD) factor and the unbraced length.</summary>
    class FlexureCard : LimitsInputCard, PropsReceiver
    {
        ValueWithUnitsInputView safetyFactor, resistanceFactor, unbracedLength;

        public override void create()
        {
            titleLabel.text = "Flexure";
            (safetyFactor, resistanceFactor, unbracedLength) = (input("Ωb"), input("φb"), input("Unbraced length Lb"));
            safetyFactor.onValueChanged = value => Limits.setFlexureSafetyFactor(this, design, value);
            resistanceFactor.onValueChanged = value => Limits.setFlexureResistanceFactor(this, design, value);
            unbracedLength.onValueChanged = value => Limits.setUnbracedLengthValueWrite(this, design, value);
        }

        public void receiveProps()
        {
            update(design.model.design);
            safetyFactor.Value = factor(limits.flexureSafetyFactor);
            resistanceFactor.Value = factor(limits.flexureResistanceFactor);
            unbracedLength.Value = limits.unbracedLength;
            // With LRFD, Ωb is hidden and the two-to-a-row layout sets φb and Lb side by side in
            // one row.
            showFactors(safetyFactor, resistanceFactor);
        }
    }
}
