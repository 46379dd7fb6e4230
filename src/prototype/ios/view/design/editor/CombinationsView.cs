/*
 * A horizontally scrolling row of CombinationCard views, one for each load combination in the
 * latest multi-case results. receiveProps passes each update to the main thread. There, existing
 * cards get the current controller, new cards are built for new combinations, and the cards left
 * over are removed. LayoutSubviews then places the cards side by side and sizes the scrollable
 * content to fit.
 */
using System.Linq;
using System.Runtime.CompilerServices;

using jalrofen.app;
using jalrofen.config;
using jalrofen.portableUI;
using ixsavo.view.design.controller;
using ixsavo.feasibility;
using ixsavo.model.design;
using ixsavo.model.design.loads;
using ixsavo.calculation;
using jalrofen.view;

using aldador;
using ixtaro.system.async;
using static micro.core;
using CoreGraphics;
using UIKit;
using Foundation;
using jalrofen.drawing;
using micro;
using r = micro.rational;
using ixsavo.model.calculation;
using jalrofen.shapes;
using ixsavo.model.solver;

namespace ixsavo.view.design.editor
{
    class CombinationsView : jalrofen.view.PortableHorizontalScrollView
    {
        BeamDesignViewController _controller;
        bool _embedded;
        public BeamDesignViewController controller { [MethodImpl(MethodImplOptions.NoInlining)] set => _controller = value; }
        public bool embedded { [MethodImpl(MethodImplOptions.NoInlining)] set => _embedded = value; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void LayoutSubviews()
        {
            base.LayoutSubviews();
            var cards = subviews.OfType<CombinationCard>().ToArray();
            // Each card is 280 wide and followed by an 8-point gap, so three cards land at x 0,
            // 288 and 576.
            for (var i = 0; i < cards.Length; i++) cards[i].frame = new rectangle(i * (cardWidth + 8), 0, cardWidth, height);
            // The content width counts a gap after every card, including the last, so three cards
            // give 864.
            contentSize = new jalrofen.vectors.Vector(cards.Length * (cardWidth + 8), height);
        }

        const double cardWidth = 280;

        /// <summary>A row of combination cards (none: no height).</summary>
        public override jalrofen.vectors.Vector preferredSize(double width, double height, IGraphics g) =>
            new jalrofen.vectors.Vector(width, subviews.OfType<CombinationCard>().Any() ? 180 : 0);

        void removeOldViews(System.Collections.Generic.IEnumerable<IPortableView> views)
        {
            // The sequence is copied first, so removing subviews cannot disturb the enumeration it
            // came from.
            foreach (var view in views.ToArray()) removeSubview(view);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void receiveProps(beam_analysis_multi_case_results update, LightweightUserUnitsFacade units, number_display_formatting notation)
        {
            // Subview changes happen on the main thread; this method only schedules that work.
            jalrofen.app.Platform.Current.UIFramework.runOnMainThread(() => _receivePropsThreadUnsafe(update, units, notation));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void _receivePropsThreadUnsafe(beam_analysis_multi_case_results update, LightweightUserUnitsFacade units, number_display_formatting notation)
        {
            update.combination_results.FindComplimentaryPairsInto(subviews.OfType<CombinationCard>().ToArray(),
                (combination, cell) =>
                {
                    cell.controller = _controller;
                    // A matched card only gets its controller reassigned; its model is not set
                    // again.
                    return false;
                },
                (newIds, oldCellsLookup, newEntries) =>
                {
                    foreach (var (combination, calc) in newEntries)
                    {
                        var m = new CombinationCard() { controller = _controller, parent = this };
                        // Each new card gets the design's solver setup with the beam weight added
                        // and this combination's design situation applied. It also gets the
                        // constraint reactions from its results and an empty array of frame
                        // reactions. The cast throws if the design is not a BeamAnalysisFile.
                        m.setModel(combination, DesignSituations.apply(BeamSolverModelAdapter.withBeamWeight(BeamSolverModelAdapter.setupOf((BeamAnalysisFile)_controller.model.design)), combination), calc.constraintReactions, zero.array<LoadModel>(), units, notation);
                    }
                    // Every card in oldCellsLookup is removed after the new cards have been built.
                    removeOldViews(oldCellsLookup.SelectMany(cells => cells));
                }, out var redoLayout
            );
        }
    }
}
