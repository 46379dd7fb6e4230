using jalrofen.apps.view;
using ixsavo.view.design.controller.edit;
using ixsavo.view.design.numpad;

namespace ixsavo.view.design.cards
{
    /// <summary>The shear check's limits: its safety (ASD) or resistance (LRFD) factor and the web stiffeners' clear distance.</summary>
    class ShearCard : LimitsInputCard, PropsReceiver
    {
        ValueWithUnitsInputView safetyFactor, resistanceFactor, stiffenerSpacing;

        /// <summary>The card is shown with the design's checks (a design with no method checks none).</summary>
        public bool isShown => !hidden;

        public override void create()
        {
            titleLabel.text = "Shear";
            (safetyFactor, resistanceFactor, stiffenerSpacing) = (input("Ωv"), input("φv"), input("Stiffener clear distance a"));
            safetyFactor.onValueChanged = value => Limits.setShearSafetyFactor(this, design, value);
            resistanceFactor.onValueChanged = value => Limits.setShearResistanceFactor(this, design, value);
            stiffenerSpacing.onValueChanged = value => Limits.setStiffenerClearDistance(this, design, value);
        }

        public void receiveProps()
        {
            update(design.model.design);
            safetyFactor.Value = factor(limits.shearSafetyFactor);
            resistanceFactor.Value = factor(limits.shearResistanceFactor);
            stiffenerSpacing.Value = limits.transverseStiffenerSpacing;
            showFactors(safetyFactor, resistanceFactor);
        }
    }
}
