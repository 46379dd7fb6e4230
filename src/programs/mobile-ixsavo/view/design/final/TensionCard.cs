/*
 * Shows and edits the tension check's limits: a safety and a resistance factor each for yielding
 * and for rupture, and the effective net area factor U. Each input writes through its own Limits
 * setter. receiveProps refills all five as plain numbers from the design's limits, then hides the
 * factors the design method does not use.
 */
using jalrofen.apps.view;
using ixsavo.view.design.controller.edit;
using ixsavo.view.design.numpad;

namespace ixsavo.view.design.cards
{
    /// <summary>The tension check's limits: the factors of yielding and of rupture, and the effective net area factor.</summary>
    class TensionCard : LimitsInputCard, PropsReceiver
    {
        ValueWithUnitsInputView yieldingSafetyFactor, yieldingResistanceFactor, ruptureSafetyFactor, ruptureResistanceFactor, effectiveNetAreaFactor;

        public override void create()
        {
            titleLabel.text = "Tension";
            (yieldingSafetyFactor, yieldingResistanceFactor) = (input("Ωt yielding"), input("φt yielding"));
            (ruptureSafetyFactor, ruptureResistanceFactor) = (input("Ωt rupture"), input("φt rupture"));
            effectiveNetAreaFactor = input("Effective net area factor U");
            yieldingSafetyFactor.onValueChanged = value => Limits.setTensionYieldingSafetyFactor(this, design, value);
            yieldingResistanceFactor.onValueChanged = value => Limits.setTensionYieldingResistanceFactor(this, design, value);
            ruptureSafetyFactor.onValueChanged = value => Limits.setTensionRuptureSafetyFactor(this, design, value);
            ruptureResistanceFactor.onValueChanged = value => Limits.setTensionRuptureResistanceFactor(this, design, value);
            effectiveNetAreaFactor.onValueChanged = value => Limits.setEffectiveNetAreaFactor(this, design, value);
        }

        public void receiveProps()
        {
            update(design.model.design);
            yieldingSafetyFactor.Value = factor(limits.tensionYieldingSafetyFactor);
            yieldingResistanceFactor.Value = factor(limits.tensionYieldingResistanceFactor);
            ruptureSafetyFactor.Value = factor(limits.tensionRuptureSafetyFactor);
            ruptureResistanceFactor.Value = factor(limits.tensionRuptureResistanceFactor);
            // U is never hidden, since it goes through neither showFactors call.
            effectiveNetAreaFactor.Value = factor(limits.effectiveNetAreaFactor);
            // Each pair is handled on its own. With LRFD the visible inputs are φt yielding, φt
            // rupture and U, which the two-to-a-row layout sets as two rows, with U alone in the
            // second.
            showFactors(yieldingSafetyFactor, yieldingResistanceFactor);
            showFactors(ruptureSafetyFactor, ruptureResistanceFactor);
        }
    }
}
