/*
 * Shows the flexure check's results from flexure_bending_s, _IS and _ff of each diagrams_update:
 * the allowed moment, the largest moment and their ratio. Moments appear in the user's moment
 * unit, the ratio without a unit, and a missing result reads N/A.
 */
using ixtaro.numerics;
using ixsavo.view.crosssections.summary;
using ixsavo.view.min.plot;

namespace ixsavo.view.design.cards
{
    /// <summary>The flexure check's results: the allowed moment, the largest moment and their ratio.</summary>
    class FlexureResultsCard : ResultsCard
    {
        DetailsPropertyView allowed, max, ratio;

        public override void create()
        {
            titleLabel.text = "Flexure results";
            (allowed, max, ratio) = (row("Allowed moment"), row("Max. moment"), row("Max. moment ratio"));
        }

        public void receiveProps(diagrams_update update) =>
            show(update, allowed, max, ratio, update.results.flexure_bending_s, update.results.flexure_bending_IS, update.results.flexure_bending_ff, MeasurementType.MOMENT);
    }
}
