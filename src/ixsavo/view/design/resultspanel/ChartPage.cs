/*
 * Base class for the results panel's chart pages. `create` builds the page's diagram views through
 * `createDiagrams`, subscribes to the controller's model-change and hover events, and stacks the
 * resulting children top to bottom in `LayoutSubviews`. Each `receiveProps` overload routes one
 * kind of update to the `DiagramViewHelper`, or to the diagrams view itself when that view is
 * three-dimensional. `create` reads `_controller` throughout, so the controller has to be assigned
 * first. `ChartPageWithEquations` adds an equations view and hides the diagram children while
 * strength output is on.
 */
using System;
using System.Linq;
using jalrofen.config;
using jalrofen.vectors;
using jalrofen.view;
using ixtaro.units;
using ixsavo.limitchecks;
using ixsavo.model.calculation;
using ixsavo.model.equations;
using ixsavo.model.limits;
using ixsavo.model.plots;
using ixsavo.model.solver;
using ixsavo.view.beam;
using ixsavo.view.design.controller;
using ixsavo.view.design.editor;
using ixsavo.view.design.equations;
using ixsavo.view.design.plot;
using ixsavo.view.design.plot.bottomruler;
using ixsavo.view.design.wizard;
using ixsavo.view.min.diagrams;
using ixsavo.view.min.plot;
using ixsavo.view.widgets;

namespace ixsavo.view.design.resultspanel {
    abstract partial class ChartPage : PortableVerticalScrollView {
        protected DesignDiagramsView diagramsView;
        DesignVerticalDiagramsView _maybeVerticalDiagramsView;
        /// <summary>
        /// There is no getter; `create` hands the diagrams view a lambda that reads the backing
        /// field. Assigning null while `diagramsView` exists detaches its data source and removes
        /// it from this view.
        /// </summary>
        protected DesignVerticalDiagramsView maybeVerticalDiagramsView {
            set {
                _maybeVerticalDiagramsView = value;
                if (diagramsView != null) {
                    if (value == null) {
                        diagramsView.viewDataSource = null;
                        removeChild(diagramsView);
                    }
                }
            }
        }
        protected DiagramViewHelper helper;

        protected BeamDesignViewController _controller;

        /// <summary>
        /// Assign this before `create`, which reads `_controller` for every subscription and for
        /// the design it shows.
        /// </summary>
        public BeamDesignViewController controller {
            set { _controller = value; }
        }

        protected IPortableView[] children;

        public Action onGoBack {
            set { _onGoBack = value; }
        }

        public abstract String title { get; }

        protected bool enableStrengthOutput { get; }

        Action _onGoBack;

        /// <summary>
        /// `createDiagrams` fills `helper` and `diagramsView` through out parameters. Every later
        /// step here depends on them, so it must come first.
        /// </summary>
        public override void create() {
            children = createDiagrams(_controller, out helper, out diagramsView);
            void handleModelChange(bool model) {
                helper.handleModelChange(model);
            }
            // The handler is registered under this page as the key.
            _controller.onModelChange[this].append(handleModelChange);
            // Clicking the mark that is already selected clears the selection; clicking any other
            // mark selects it. Either way the controller then revalidates its props.
            diagramsView.onMarkClicked = visualLine => {
                _controller.SelectedVisualLine = _controller.SelectedVisualLine == visualLine ? null : visualLine;
                _controller.invalidateAndRevalidateProps();
            };
            // A hover change only redraws; it does not rebuild the model.
            _controller.onDrawingHoverChange[this].append(_ => invalidateDiagrams());
            // `createDiagrams` must return at least one child, or `First` throws. The first
            // child's back button returns to the design home.
            children.First().onBackButton = _controller.showDesignHome;
            // The lambda reads the backing field on each call, so later assignments of
            // `maybeVerticalDiagramsView` are seen without rewiring.
            diagramsView.maybeVerticalDiagramsView = _ => _maybeVerticalDiagramsView;
            // An empty design is passed as null.
            maybeVerticalDiagramsView = generic_design_diagrams_model.maybeVerticalDiagrams(_controller.beamDesign.isEmpty ? null : _controller.beamDesign);
            // `children` stays the list that `style` and `LayoutSubviews` walk. Subclasses that
            // add views must append them to it as well.
            addChildren(children.ToArray());
        }

        public override void style() {
            base.style();
            foreach (var child in children) {
                child.style();
            }
        }

        /// <summary>
        /// Children fill the full width and sit one under another. A graph widget uses its
        /// `idealHeight`, a `DetailsPropertyView` one `rowHeight`, and anything else its natural
        /// height at this width. For example, heights 200 and 40 give frames at y = 0 and y = 200.
        /// </summary>
        public override void LayoutSubviews() {
            base.LayoutSubviews();
            double y = 0;
            foreach (var child in children) {
                var idealHeightChild = (child as NiceVerticalGraphWidget)?.idealHeight ?? (child is ixsavo.view.crosssections.summary.DetailsPropertyView ? NiceVerticalGraphWidget.rowHeight : null);
                child.frame = new jalrofen.drawing.rectangle(0, y, width, idealHeightChild ?? child.getNaturalSize(width).height);
                y += child.frame.height;
            }
        }

        /// <summary>
        /// `group` gathers the three guarded reads and runs the body with them. In 2D the update
        /// goes to the helper with limits turned off; in 3D it is rebuilt as a `diagrams_update`
        /// for the diagrams view.
        /// </summary>
        public virtual void receiveProps(diagrams_update update) {
            group(
                safe(() => update.v, howManyUpdatesBelowAndSelf),
                safe(() => update.ruler, howManyUpdatesBelowAndSelf),
                safe(() => update.tabs, howManyUpdatesBelowAndSelf))((v, ruler, tabs) => {
                if (!diagramsView.threeDimensional) {
                    helper.handleModelUpdate(
                        v: v, 
                        enableLimits: false, 
                        ruler, 
                        maybeVerticalRulerUpdate: null, 
                        userUnits,
                        notation,
                        modelPlot: thisModelerOutput().vertical.verticalPointerValuesTable,
                        enableStrengthOutput,
                        model: (_controller.beamDesign is var design && design.isPresent ? design.get() : null));
                } else {
                    diagramsView.handleModelUpdate(new diagrams_update(v, ruler, tabs), inSubview: false);
                }
            });
        }

        public void receiveProps(horizontal_pointer_results? update) {
            helper.handleModelUpdate(update);
        }

        public void receiveProps(PlotsBottomRulerViewModel update) {
            helper.handleModelUpdate(update);
        }

        /// <summary>
        /// Each part of the tuple is read through `safe`, and the colour triple is fixed at zeros.
        /// Whether limits show follows `enableLimits`.
        /// </summary>
        public void receiveProps((internal_stress_vertical_plots? plots, max_internal_stress_vertical_plots? v, limit_plot_vectors? limitPlots, stress_ratios? stressChecks) update) {
            helper.handleModelUpdate(
                safe(() => update.v),
                safe(() => update.limitPlots),
                safe(() => update.stressChecks),
                enableLimits,
                (0.0f, 0.0f, 0.0f),
                stressChecks: safe(() => update.stressChecks)
            );
        }

        /// <summary>
        /// The vertical pointer result is split into its values table and its verticals for the
        /// helper.
        /// </summary>
        public void receiveProps(vertical_pointer_results? update) {
            helper.handleModelUpdate(
                mark: safe(() => update.mark),
                v: safe(() => update.v).map(a => a.verticalPointerValuesTable),
                vertical: safe(() => update.v).map(a => a.verticals));
        }

        /// <summary>
        /// Rebuilds from `generalOutput` rather than from a passed update. Missing shear stresses
        /// fall back to `Length.zero`, and the other vertical quantity to `RelativeAngle.zero`.
        /// </summary>
        public void invalidateDiagrams() {
            var update = generalOutput;
            if (!diagramsView.threeDimensional) {
                helper.handleModelUpdateForVerticalRulerUpdate(
                    safe(() => update.e).map(a => a.verticalPointerValuesTable),
                    safe(() => update.e.verticals) ,
                    safe(() => update.e.sideView.maxValues()),
                    safe(() => update.e.topView.maxValues()),
                    safe(() => _controller.design.crossSection.maxValues()),
                    enableLimits,
                    colors: (0.0f, 0.0f, 0.0f),
                    safe(() => update.e.worstCaseStress),
                    safe(() => update.e.verticalProps, safe(() => update.e.verticals.shearStresses, Length.zero)),
                    safe(() => update.e.verticalProps, safe(() => update.e.verticals.homogRondoStress, RelativeAngle.zero)));
            } else {
                diagramsView.invalidateDiagrams();
            }
        }

        /// <summary>
        /// Both calls are null-conditional, so this does nothing harmful on a page whose `create`
        /// has not run.
        /// </summary>
        public virtual void triggerClearInteractionConditionally(FocusableView excludedView) {
            graph?.clearInteraction(excludedView);
            diagramsView?.triggerClearInteractionConditionally(excludedView);
        }
    }

    /// <summary>
    /// A chart page that may carry an equations view beneath its diagrams.
    /// </summary>
    abstract class ChartPageWithEquations : ChartPage {
        EquationsModuleView _equationsModuleView;

        bool _hasEquationRows;

        protected EquationsModuleView equationsModuleView {
            set { _equationsModuleView = value; }
        }

        private bool hasEquationRows {
            set {
                _hasEquationRows = value;
            }
        }

        /// <summary>
        /// The equations view is added after the base children, and only if one was assigned before
        /// `create`.
        /// </summary>
        public override void create() {
            base.create();
            if (_equationsModuleView != null) addSubview(_equationsModuleView);
        }

        public override void LayoutSubviews() {
            base.LayoutSubviews();
        }

        /// <summary>
        /// With strength output on, every diagram child is hidden; with it off, every one is shown
        /// again. An empty equations array records that there are no equation rows.
        /// </summary>
        public void receiveProps((EquationPartition[] equations, bool enableStrengthOutput, view_output_flags? usedFlags) props) {
            if (props.enableStrengthOutput) {
                foreach (var child in children) {
                    child.hidden = true;
                }
            } else {
                foreach (var child in children) {
                    child.hidden = false;
                }
            }

            hasEquationRows = props.equations.Length > 0;
        }
    }
}
