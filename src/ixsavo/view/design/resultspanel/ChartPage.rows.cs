using System;
using ixsavo.model.units;
using ixsavo.view.crosssections.summary;
using ixtaro.numerics;

namespace ixsavo.view.design.resultspanel {
    /// <summary>What the pages' rows write: values in the design's units and notation, a check's share of its limit as a percentage.</summary>
    abstract partial class ChartPage {
        /// <summary>
        /// Writes the value in the row: a stress (in Pa) in the units, a percentage where there are none; "N/A" where there
        /// is no value.
        /// </summary>
        protected void writeRow(DetailsPropertyView card, double? value, unit_info? units) {
            card.valueLabel.text = value is double v ? notation.Format(units is unit_info u ? value_with_units.convert(value_with_units.fromDouble(v, PressureUnits.Pa.key), u) : v) : "N/A";
            card.unitLabel.text = value != null ? units?.name() ?? "%" : "";
            card.colorsForDocumentMode_and_error();
            card.invalidate();
        }

        /// <summary>A stress check's rows: the allowed stress, the largest stress and the percent of the limit it reaches (none without a limit).</summary>
        protected void writeStressRows(DetailsPropertyView strengthCard, DetailsPropertyView maxCard, DetailsPropertyView percentCard, double? strength, double? stress, unit_info pressure) {
            writeRow(strengthCard, strength, pressure);
            writeRow(maxCard, stress, pressure);
            writeRow(percentCard, strength > 0 ? 100 * stress / strength : null, null);
        }

        /// <summary>The design's unit of stress.</summary>
        protected unit_info pressure => userUnits.unitInfo(MeasurementType.PRESSURE);

        /// <summary>The least stress the design's materials allow (in Pa), none where they give none.</summary>
        protected double? materialStrength(Func<ixsavo.model.design.material_model, ixtaro.units.Length> strength) {
            var least = reverse_units.safe(() => materialCollection.materials(null).min(strength));
            return least.hasValue ? least.maybeValue.value.value : null;
        }
    }
}
