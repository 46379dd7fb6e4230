using jalrofen.apps.view;
using ixsavo.view.design.numpad;

namespace ixsavo.view.design.cards
{
    /// <summary>The deflection limit: the span over the allowed deflection (L / n).</summary>
    class DeflectionCard : LimitsInputCard, PropsReceiver
    {
        ValueWithUnitsInputView limitDenominator;

        public override void create()
        {
            titleLabel.text = "Deflection";
            limitDenominator = input("Deflection limit L /");
            limitDenominator.onValueChanged = value => design.editController.handleDeflectionLimitDenominatorWrite(value?.value, this);
        }

        public void receiveProps()
        {
            update(design.model.design);
            limitDenominator.Value = factor(limits.deflectionLimitDenominator);
        }
    }
}
