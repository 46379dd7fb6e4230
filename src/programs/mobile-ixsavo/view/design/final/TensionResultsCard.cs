/*
 * Shows the tension check's results from tension_s, _IS and _ff of each diagrams_update: the
 * allowed tension, the largest tension and their ratio. Tensions appear in the user's force unit,
 * the ratio without a unit, and N/A where missing.
 */
using ixtaro.numerics;
using ixsavo.view.crosssections.summary;
using ixsavo.view.min.plot;

namespace ixsavo.view.design.cards
{
    /// <summary>The tension check's results: the allowed tension, the largest tension and their ratio.</summary>
    class TensionResultsCard : ResultsCard
    {
        DetailsPropertyView allowed, max, ratio;

        public override void create()
        {
            titleLabel.text = "Tension results";
            (allowed, max, ratio) = (row("Allowed tension"), row("Max. tension"), row("Max. tension ratio"));
        }

        public void receiveProps(diagrams_update update) =>
            show(update, allowed, max, ratio, update.results.tension_s, update.results.tension_IS, update.results.tension_ff, MeasurementType.force);
    }
}
