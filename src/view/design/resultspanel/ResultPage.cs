/*
 * Contract for a results panel page: a title, two overloads that receive updated props, diagram
 * invalidation, and interaction clearing that excludes one view.
 */
namespace ixsavo.view.design.resultspanel
{
    internal interface ResultPage : jalrofen.view.IPortableView
    {
        string title { get; }

        void receiveProps(ixsavo.view.design.plot.bottomruler.PlotsBottomRulerViewModel update);

        /// <summary>
        /// The update argument is nullable, so implementations receive null when there is no value.
        /// </summary>
        void receiveProps(ixsavo.model.calculation.vertical_pointer_results? update);

        void invalidateDiagrams();

        void triggerClearInteractionConditionally(jalrofen.view.FocusableView excludedView);
    }
}
