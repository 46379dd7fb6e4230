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
        protected DesignVerticalDiagramsView maybeVerticalDiagramsView {
            set {
                _maybeVerticalDiagramsView = value;
                if (diagramsView != null) {
                    if (value == null) {
                        removeChild(diagramsView);
                    }
                }
            }
        }
        protected DiagramViewHelper helper;

        protected BeamDesignViewController _controller;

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

        public override void create() {
            children = createDiagrams(_controller, out helper, out diagramsView);
            addChildren(children.ToArray());
        }

        public override void style() {
            base.style();
            foreach (var child in children) {
                child.style();
            }
        }

        public override void LayoutSubviews() {
            base.LayoutSubviews();
            double y = 0;
            foreach (var child in children) {
                var idealHeightChild = (child as NiceVerticalGraphWidget)?.idealHeight;
                child.frame = new jalrofen.drawing.rectangle(0, y, width, idealHeightChild ?? child.getNaturalSize(width).height);
                y += child.frame.height;
            }
        }

        public virtual void receiveProps(diagrams_update update) {
            latestUpdate = update;
            graph?.receiveProps(update.userUnits, update.notation, new diagram_props { nominalData = update[resultsPageName] });
            graph?.receiveProps(update.ruler);
            invalidateDiagrams();
        }

        public void receiveProps(horizontal_pointer_results? update) {
            graph?.receiveProps(update);
            invalidateDiagrams();
        }

        public void receiveProps(PlotsBottomRulerViewModel update) {
            invalidateDiagrams();
        }

        public void receiveProps((internal_stress_vertical_plots? plots, max_internal_stress_vertical_plots? v, limit_plot_vectors? limitPlots, stress_ratios? stressChecks) update) {
            invalidateDiagrams();
        }

        public void receiveProps(vertical_pointer_results? update) {
            invalidateDiagrams();
        }

        public void invalidateDiagrams() {
            wdg?.invalidate();
            diagramsView?.invalidate();
        }

        public virtual void triggerClearInteractionConditionally(FocusableView excludedView) {
            graph?.clearInteraction(excludedView);
            diagramsView?.triggerClearInteractionConditionally(excludedView);
        }
    }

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

        public override void create() {
            base.create();
            if (_equationsModuleView != null) addSubview(_equationsModuleView);
        }

        public override void LayoutSubviews() {
            base.LayoutSubviews();
        }

        public void receiveProps((EquationPartition[] equations, bool enableStrengthOutput, view_output_flags? usedFlags) props) {
            if (props.enableStrengthOutput) {
                foreach (var child in children) {
                    child.hidden = true;
                }
            }

            hasEquationRows = props.equations.Length > 0;
        }
    }
}
