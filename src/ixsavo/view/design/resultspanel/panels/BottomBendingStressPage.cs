/*
 * Chart page for the bottom-layer bending stress. It adds six detail cards (strength, maximum and
 * percentage, for tension and for compression) below the diagrams. Its `receiveProps` replaces the
 * base version entirely. It takes the bending-stress plot, uses the weakest material's tensile and
 * compressive strengths, builds a summary preview in the user's units, and hands the plot, title
 * and limits to the helper before filling the cards.
 */
using beamer.model.calculation;
using beamer.model.chart;
using beamer.model.collections;
using beamer.model.crosssections;
using beamer.model.crosssections.logic;
using beamer.model.materials;
using dike.lang;
using dike.math.Algebra;
using dike.math.Objects;
using jalrofen.drawing;
using jalrofen.extensions;
using jalrofen.value;
using jalrofen.vectors;
using jalrofen.view;
using jalrofen.view.Animation;
using ixtaro.numerics;
using ixtaro.units;
using microzu.tensor;
using ixsavo.model.calculation;
using ixsavo.model.units;
using ixsavo.view.beam;
using jalrofen.drawing; // the colours; a namespace ixsavo.view.color would hide the type color in ixsavo.view
using ixsavo.view.crosssections.summary;
using ixsavo.view.design.controller;
using ixsavo.view.design.plot;
using ixsavo.view.design.plot.bottomruler;
using ixsavo.view.inputaccessory;
using ixsavo.view.min.diagrams;
using ixsavo.view.min.plot;
using ixsavo.view.min.units;
using ixsavo.view.widgets;
using ixsavo.view.widgets.topsformmenu;
using shp.async;
using jalrofen.utils;
using System.Linq;
using zilch;

namespace ixsavo.view.design.resultspanel.panels {
    partial class BottomBendingStressPage : ChartPage, ResultsPage, IPortableView {
        DetailsPropertyView strenghTension;
        DetailsPropertyView maxTension;
        DetailsPropertyView percentTension;
        DetailsPropertyView strengthCompression;
        DetailsPropertyView maxCompression;
        DetailsPropertyView percentCompression;

        public override string title {
            get {
                return "Bottom bending stress";
            }
        }

        /// <summary>
        /// `code` and `wdg` are assigned before `base.create` runs. The cards are appended to
        /// `children` so `LayoutSubviews` stacks them under the diagrams, one `rowHeight` each;
        /// `addChildren` puts them in the view tree.
        /// </summary>
        public override void create() {
            code = "SB";
            wdg = new NiceVerticalGraphWidget();
            base.create();
            strenghTension = new DetailsPropertyView();
            maxTension = new DetailsPropertyView();
            percentTension = new DetailsPropertyView();
            strengthCompression = new DetailsPropertyView();
            maxCompression = new DetailsPropertyView();
            percentCompression = new DetailsPropertyView();
            children =
                children.Concat(
                    strenghTension,
                    maxTension,
                    percentTension,
                    strengthCompression,
                    maxCompression,
                    percentCompression).ToArray();
            addChildren(strenghTension, maxTension, percentTension, strengthCompression, maxCompression, percentCompression);
        }

        /// <summary>
        /// Does not call the base overload, so the grouped update path in `ChartPage` is not used
        /// for this page.
        /// </summary>
        public override void receiveProps(diagrams_update update) {
            var v = thisDay().selectFromTopOrSidePlot(a => update.maybeModelToModel.maybeMark.get(a.view).bendingStressPlast);
            var tabs = update.tabs;
            var general = update.general(isEmpty: _controller.beamDesign.isEmpty);

            // Only materials at the position of the global extreme output point are considered.
            var materials = materialCollection.materials(general.extremeValues.globalOutputPoint.maybe(a => a.position));
            var input = general.input;
            var enableLimits = update.enableLimits;

            var bendingStressBottom = bending_stress_tension_interval(safe(() => v.bendingStressBottom));
            // The minimum over those materials governs. For example, tensile strengths of 20 and
            // 30 give 20. Each read is guarded, so a failure leaves the value empty.
            var tensileStrengthBottom = reverse_units.safe(() => materials.min(a => a.tensileStress(update.temperature, update.humidity)));
            var compressiveStrengthBottom = reverse_units.safe(() => materials.min(a => a.compressiveStress(update.temperature, update.humidity)));

            // Falls back to the user-settings facade when the preferences facade cannot be read.
            var userPreferences = trySafe(userPreferencesAssigned.lightweightFacade()).getOrDefault(userSettingsAssigned.lightweightFacade());

            // A failure in building the preview is held in `updated`. The `map` calls below then
            // fall back to an empty string, `Length.zero`, or a nil limit.
            var updated = trySafe(userPreferences.inter_convert(general.selectedMaterialList.onlyElseOut(), a => {
                return new summary_preview_views(
                    bendingStressBottom,
                    tensileStrengthBottom,
                    compressiveStrengthBottom,
                    update.plotLimits.scaled(),
                    reverse_units.safe(() => materials.min(m => m.maxHorizontalStressLimit())),
                    reverse_units.safe(() => materials.min(m => m.maxHorizontalStressCompressiveLimit())));
            }));

            helper.handleModelUpdate(
                v: v?.bendingStressBottom.maybe(v => {
                    return v;
                }),
                enableLimits,
                tabs: tabs,
                userUnits: userPreferences,
                notation: update.notation,
                isDeflection: false,
                latestRuler: safe(() => update.latestRuler.vertical.minmax()),
                plot: updated.map(a => a.plot, ""),
                title: scopedPreventingRecovery(crossSectionStressStoppers, a => "Bending stress bottom layer, " + report_builders(a.tension.units).forHumanDisplayWithValue(a.tension.value.get())),
                plotPrescaled: updated.map(a => a.plot, ""),
                scopedMaxValues: updated.map(a => a.maxValues, Length.zero),
                limits: updated.map(a => a.bendingStressBottom, reverse_units.nil()),
                ratio: safe(() => update.ratios.stress.bottomRatio),
                available: false,
                diagramsView: diagramsView,
                thisDesign: _controller.design,
                layoutSubviews: () => {
                    layoutSubviews();
                });
            var limitTess = update.limitTess.maybeModel.maybeMark.get(tabs);
            // The tensile maximum passed to the cards is the preview's maximum divided by 1.5, so
            // 30 becomes 20. The minimum marker is shown above its tick when no bottom tensile
            // strength is known.
            updateCards(strenghTension, maxTension, percentTension, strengthCompression, maxCompression, percentCompression, update,
                maxTensile: updated.map(a => a.maxValues, Length.zero) / 1.5f,
                available: true,
                userPreferences: userPreferences,
                scopedBendingStressBottomPlot => scopedBendingStressBottomPlot.tension.maxValue,
                minTension: limitTess.maybe(v => v.bendingStressBottom.tension.min),
                maxTension: limitTess.maybe(v => v.bendingStressBottom.tension.max),
                minCompression: limitTess.maybe(v => v.bendingStressBottom.compression.min),
                maxCompression: limitTess.maybe(v => v.bendingStressBottom.compression.max),
                showMinimumAboveTick: _ => !tensileStrengthBottom.hasValue,
                tensileStrengthValue: tensileStrengthBottom.maybeValue.get(),
                compressiveStrengthValue: compressiveStrengthBottom.maybeValue.get());

            // Under `BruteForce` the interval stays min to max. Under `Short` both ends take the
            // max, so [2, 5] becomes [5, 5]. Any other bound system goes to `UnhandledCase` and
            // yields a default interval.
            Interval<Length> bending_stress_tension_interval(Interval<Length> interval) {
                return SafeUtils.safe(interval.boundSystem, boundSystem => {
                    switch (boundSystem) {
                        case BoundSystem.BruteForce:
                            return max(value_for_limits => interval.min, value_for_limits => interval.max);
                        case BoundSystem.Short:
                            return max(value_for_limits => interval.max, value_for_limits => interval.max);
                        default:
                            UnhandledCase.f(boundSystem);
                            return default(Interval<Length>);
                    }
                });
            }
        }

        /// <summary>
        /// Besides the base clearing, this also clears the helper's selection.
        /// </summary>
        public override void triggerClearInteractionConditionally(FocusableView excludedView) {
            base.triggerClearInteractionConditionally(excludedView);
            helper.clearSelection(excludedView);
            diagramsView.triggerClearInteractionConditionally(excludedView);
        }
    }
}
