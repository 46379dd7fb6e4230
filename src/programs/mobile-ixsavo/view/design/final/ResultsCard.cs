using System.Collections.Generic;
using ixtaro.numerics;
using jalrofen.view;
using ixsavo.model.strength;
using ixsavo.view.components;
using ixsavo.view.crosssections.summary;
using ixsavo.view.min.plot;

namespace ixsavo.view.design.cards
{
    /// <summary>A card of one check's results: rows of captions with the values the latest calculation gave, in the user's units.</summary>
    class ResultsCard : Card
    {
        readonly List<IPortableView> rows = new List<IPortableView>();

        /// <summary>A new row of the card, captioned.</summary>
        protected DetailsPropertyView row(string caption)
        {
            var view = new DetailsPropertyView();
            view.label.text = caption;
            addSubview(view);
            rows.Add(view);
            return view;
        }

        /// <summary>Writes a value (in SI units) in the row, in the user's units; "N/A" where the check gave none.</summary>
        internal static void show(DetailsPropertyView row, double? value, diagrams_update update, MeasurementType measurement = MeasurementType.force)
        {
            var units = update.userUnits ?? jalrofen.config.LightweightUserUnitsFacade.createDefaults();
            var reference = jalrofen.config.LightweightUserUnitsFacade.createDefaults().unitInfo(measurement);
            row.valueLabel.text = value is double v ? update.notation.Format(value_with_units.convert(value_with_units.fromDouble(v, reference), units.unitInfo(measurement))) : "N/A";
            row.unitLabel.text = value == null || measurement == MeasurementType.dimensionless ? "" : units.unitInfo(measurement).name();
            row.colorsForDocumentMode_and_error();
            row.invalidate();
        }

        /// <summary>A check's rows: the available strength, the largest demand and their ratio.</summary>
        protected void show(diagrams_update update, DetailsPropertyView allowed, DetailsPropertyView max, DetailsPropertyView ratio,
            strength_result s, strength_result IS, strength_result ff, MeasurementType measurement)
        {
            show(allowed, s?.result, update, measurement);
            show(max, IS?.result, update, measurement);
            show(ratio, ff?.result, update, MeasurementType.dimensionless);
        }

        public override void LayoutSubviews() => layoutViewsToFit(rows.ToArray().inColumn(1), new UIKit.UIEdgeInsets(8, 0, 0, 0));
    }
}
