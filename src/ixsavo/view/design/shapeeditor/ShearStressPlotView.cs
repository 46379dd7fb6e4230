/*
 * Plots the cross-section's shear stresses on a vertical plot. `ShearStressPlotView.receiveProps`
 * hands the three parts of its `Props` to `VerticalPlotView.handleModelUpdate` with default units
 * and number formatting, then redraws. `VerticalPlotView` owns the plot helper and passes it the
 * graphics on each paint. Its `handleModelUpdate` sets up the plot and its limit values only when
 * stresses, limits and ratios are all present, and sets shading and colours from the stresses
 * alone.
 */
using beamer.model.crosssection;
using jalrofen.app;
using jalrofen.app.animation;
using jalrofen.config;
using jalrofen.drawing;
using jalrofen.vectors;
using jalrofen.view;
using ixtaro.numerics;
using ixsavo.limitchecks;
using ixsavo.model.limits;
using ixsavo.model.plots;
using ixsavo.view.design.editor;
using ixsavo.view.min.plot;
using ixsavo.view.min.units;
using static ixtaro.numerics.ContinuousVector;
using ixsavo.view.min.diagrams;

namespace ixsavo.view.design.shapeeditor {
    class ShearStressPlotView : VerticalPlotView {
        /// <summary>The section's largest stresses, their limits and ratios.</summary>
        public record Props(max_internal_stress_vertical_plots? v, limit_plot_vectors? limitPlots, stress_ratios? stress);

        /// <summary>
        /// The helper is set here, before `style` runs, so the `??=` there keeps it.
        /// </summary>
        public ShearStressPlotView() {
            helper = new VerticalShearStressPlotHelper();
        }

        /// <summary>Plots the shear stresses at the section's top, centre and bottom against their limits.</summary>
        public void receiveProps(Props props) {
            // Uses default units and formatting, not the user's.
            helper.handleModelUpdate(props.v, props.limitPlots, props.stress, LightweightUserUnitsFacade.createDefaults(), new jalrofen.app.number_display_formatting());
            invalidate();
        }
    }

    class VerticalPlotView : APortableView {
        protected VerticalPlotHelper helper;

        protected VerticalPlotView() {
        }

        public override void style() {
            base.style();
            // Gives a subclass that set no helper the shear-stress one.
            helper ??= new VerticalShearStressPlotHelper();
        }

        public override void paint(IGraphics g) {
            base.paint(g);
            // The helper draws with the graphics it is handed here, after the base paint.
            helper.graphics = g;
        }

        /// <summary>
        /// The visible plots are cleared first, so input with any part missing leaves none shown.
        /// With all three parts present, the plot is set up with the displacement, flexural and
        /// total stress series and their limits. Flexural and total stresses count as available
        /// only when their plots are valid. Otherwise both model and limit plots show "--".
        /// </summary>
        public void handleModelUpdate(max_internal_stress_vertical_plots? v, limit_plot_vectors? limitPlots, stress_ratios? stressChecks, LightweightUserUnitsFacade userUnits, jalrofen.app.number_display_formatting notation) {
            helper.visibleStressPlots = null;

            var xform = helper.coordinateSystem;
            var defaultLabelTitle = "--";
            if (v.HasValue && limitPlots.HasValue && stressChecks.HasValue) {
                helper.visibleStressPlots = v.Value.Stress;
                    helper.handleModelUpdate(
                    mode: plot_mode.numerical,
                    UserUnitsBinding.ForStrength(),
                    defaultLabelTitle: _ => defaultLabelTitle,
                    "CrossSectionStress",
                    plot: v.Value.Stress,
                    min: Max(limitPlots.Value.StressMin),
                    max: Max(limitPlots.Value.StressMax),
                    xform,
                    userUnits,
                    notation,
                    (ratio: stressChecks.Value.Max, available: true),
                    (plot: v.Value.DisplacementStress, storedMax: v.Value.MaxDisplacementStress, min: limitPlots.Value.DisplacementStressMin, max: limitPlots.Value.DisplacementStressMax, ratio: stressChecks.Value.DisplacementMax, available: true, showMinimumAboveTick: false, scale: 1.0),
                    (plot: v.Value.FlexuralStress, storedMax: v.Value.MaxFlexuralStress, min: limitPlots.Value.FlexureStressMin, max: limitPlots.Value.FlexureStressMax, ratio: stressChecks.Value.FlexuralMax, available: v.Value.FlexuralStress.Valid(), showMinimumAboveTick: false, scale: 1.0),
                    (plot: v.Value.Stress, storedMax: v.Value.MaxStress, min: limitPlots.Value.StressMin, max: limitPlots.Value.StressMax, ratio: stressChecks.Value.Max, available: v.Value.Stress.Valid(), showMinimumAboveTick: false, scale: 1.0));
            } else {
                helper.initForLimitPlotMax(defaultLabelTitle);
                helper.initForModelPlot(defaultLabelTitle);
            }
            {
                // Shading depends only on the stresses. It spans their overall min to max at alpha
                // 15 in the beam colour, even when limits or ratios are missing; with no stresses
                // it is removed.
                if (v.HasValue) {
                    var shadingLimit = v.Value.Max;

                    float shadingAlpha = 0.0f;

                    float maxStress = 0;
                    float minStress = 0;

                    shadingAlpha = 15.0f;

                    maxStress = (float)shadingLimit.Max;
                    minStress = (float)shadingLimit.Min;

                    helper.setupSafeAreaShading(
                            animated: true,
                            new VerticalPlotHelper.ShadeParams {
                                Limits = (maxStress, minStress),
                                ShadingAlpha = shadingAlpha,
                                ShadingColor = helper.beamColor,
                            });
                } else {
                    helper.setupSafeAreaShading(animated: true, null);
                }
            }
            // Colours come from the total stress plot. With no stresses the previous colours are
            // kept.
            if (v.HasValue) {
                var colors = ixsavo.view.design.plot.ColdShadePlotViewHelper.shadePlotColors(v.Value.Stress);

                helper.visibleStressPlotCustomColors = colors;
            }
        }
    }
}
