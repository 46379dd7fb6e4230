/*
 * Shows or hides three stress plot views as a group: maximum positive bending, maximum negative
 * bending and maximum shear. applyResult shows all three. reset hides them and passes null to each
 * view's maybeSetRulerValue.
 */
using ixsavo.model.calculation;
using ixsavo.view.design.diagrams;
using jalrofen.config;

namespace ixsavo.view.design.plot.thirststeelbar
{
    /// <summary>The stress views that the vertical ruler's point shows: shown with a point, hidden and cleared without one.</summary>
    static class internal_stress_vertical_pointer_display
    {
        public static void applyResult(PlotView maxPosBendingStress, PlotView maxNegBendingStress, PlotView maxShearStress, vertical_pointer_results result,
            LightweightUserUnitsFacade userUnits, jalrofen.app.number_display_formatting notation)
        {
            foreach (var view in new[] { maxPosBendingStress, maxNegBendingStress, maxShearStress }) view.isHidden = false;
        }

        public static void reset(PlotView maxPosBendingStress, PlotView maxNegBendingStress, PlotView maxShearStress)
        {
            // Each view is both hidden and cleared, so none of the three is left hidden while
            // still holding an old ruler value.
            foreach (var view in new[] { maxPosBendingStress, maxNegBendingStress, maxShearStress })
            {
                view.isHidden = true;
                view.maybeSetRulerValue(null);
            }
        }
    }
}
