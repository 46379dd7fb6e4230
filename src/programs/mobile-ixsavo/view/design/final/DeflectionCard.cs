/*
 * Shows the deflection limit as an editable input and the deflection check's results as three
 * rows. receiveProps() refills the input from the design's limits, showing 360 when no denominator
 * is set. receiveProps(diagrams_update) writes the latest results into the rows through
 * ResultsCard.show. An edit goes to the design's edit controller with this card as its source.
 */
using System.Linq;
using ixtaro.numerics;
using jalrofen.apps.view;
using jalrofen.view;
using ixsavo.view.components;
using ixsavo.view.crosssections.summary;
using ixsavo.view.design.numpad;
using ixsavo.view.min.plot;

namespace ixsavo.view.design.cards
{
    /// <summary>The deflection limit: the span over the allowed deflection (L / n, 360 unless set); and the deflection check:
    /// the allowed deflection, the largest deflection and their ratio.</summary>
    class DeflectionCard : LimitsInputCard, PropsReceiver
    {
        ValueWithUnitsInputView limitDenominator;
        DetailsPropertyView allowed, max, ratio;

        public override void create()
        {
            titleLabel.text = "Deflection";
            limitDenominator = input("Deflection limit L /");
            // A cleared input passes null on, through value?.value, rather than a number.
            limitDenominator.onValueChanged = value => design.editController.handleDeflectionLimitDenominatorWrite(value?.value, this);
            (allowed, max, ratio) = (row("Allowed deflection"), row("Max. deflection"), row("Max. deflection ratio"));
        }

        DetailsPropertyView row(string caption)
        {
            var view = new DetailsPropertyView();
            view.label.text = caption;
            addSubview(view);
            return view;
        }

        public void receiveProps()
        {
            update(design.model.design);
            // Comes after update(...) because limits is read from the card's model.
            limitDenominator.Value = factor(limits.deflectionLimitDenominator ?? 360);
        }

        public void receiveProps(diagrams_update update)
        {
            ResultsCard.show(allowed, update.results.deflection_fs?.result, update, MeasurementType.length);
            ResultsCard.show(max, update.results.deflection_IS?.result, update, MeasurementType.length);
            ResultsCard.show(ratio, update.results.deflection_ff?.result, update, MeasurementType.dimensionless);
        }

        /// <summary>The limit's input, then the check's rows.</summary>
        public override void LayoutSubviews()
        {
            base.LayoutSubviews();
            // The base layout places only the visible inputs, so these rows are placed here, one
            // to a row, with a 58-point top inset.
            layoutViewsToFit(new IPortableView[] { allowed, max, ratio }.inColumn(1), new UIKit.UIEdgeInsets(58, 0, 0, 0));
        }
    }
}
