/*
 * Shows the shear check's results from shear_s, _IS and _ff of each diagrams_update: the allowed
 * shear, the largest shear and their ratio. Shears appear in the user's force unit, the ratio
 * without a unit, and a missing result reads N/A.
 */
using ixtaro.numerics;
using ixsavo.view.crosssections.summary;
using ixsavo.view.min.plot;

namespace ixsavo.view.design.cards
{
    /// <summary>The shear check's results: the allowed shear, the largest shear and their ratio.</summary>
    class ShearResultsCard : ResultsCard
    {
        DetailsPropertyView allowed, max, ratio;

        public override void create()
        {
            titleLabel.text = "Shear results";
            (allowed, max, ratio) = (row("Allowed shear"), row("Max. shear"), row("Max. shear ratio"));
        }

        public void receiveProps(diagrams_update update) =>
            show(update, allowed, max, ratio, update.results.shear_s, update.results.shear_IS, update.results.shear_ff, MeasurementType.force);
    }
}
