/*
 * A panel that hosts a top toolbar, an expand button, and at most one chart page at a time, chosen
 * by name in `displayPage`. The ten pages are built once in `create` but are children only while
 * shown. `displayPageInHost` rebuilds the child list as toolbar, page, expand button. `wireEvents`
 * subscribes to the controller and `unwireEvents` unsubscribes. The latest diagrams update and
 * bottom-ruler update are cached so a newly shown page gets current data. Every
 * `receivePropsUpdate` fans out only to pages currently among the children, through `getPages`.
 */
using System;
using System.Linq;
using jalrofen.app;
using jalrofen.config;
using jalrofen.core.config;
using jalrofen.vectors;
using jalrofen.view;
using ixsavo.limitchecks;
using ixsavo.model.calculation;
using ixsavo.model.equations;
using ixsavo.model.limits;
using ixsavo.model.plots;
using ixsavo.model.solver;
using ixsavo.view.components;
using ixsavo.view.design.controller;
using ixsavo.view.design.editor;
using ixsavo.view.design.plot.bottomruler;
using ixsavo.view.design.resultspanel.panels;
using ixsavo.view.design.ruler;
using ixsavo.view.min.plot;

namespace ixsavo.view.design.resultspanel {
    partial class ResultsPanel : PortableGroupView {
        SimpleNavigationTopToolbar topToolbar;

        /// <summary>
        /// Read only by `style` (whether the expand button shows) and `LayoutSubviews` (toolbar
        /// offset), so changes show after the next style and layout pass.
        /// </summary>
        public bool isEmbedded {
            set {
                _isEmbedded = value;
            }
        }

        BeamDesignViewController _controller;

        ShearPage shear;
        TensileForcePage tensileForcePage;
        CompressiveForcePage compressiveForcePage;
        MomentPage moment;
        SlopePage slope;
        DeflectionPage deflection;
        AxialDisplacementPage axialDisplacement;
        ShearStressPage shearStressPage;
        TopBendingStressPage topBendingStressPage;
        BottomBendingStressPage bottomBendingStressPage;

        LabelButtonUIViewEx expandButton;

        public BeamDesignViewController controller {
            set { _controller = value; }
        }

        /// <summary>
        /// Null means no page is open and the toolbar reads "Charts". Otherwise it holds one of the
        /// names `displayPage` accepts.
        /// </summary>
        public string currentPage;

        protected ResultsPage selectedPage;

        Action _onGoBack;

        public Action onGoBack {
            set { _onGoBack = value; }
        }

        public Action onResultsPanelClosed {
            set { _onResultsPanelClosed = value; }
        }

        public Action<string> maximizeResultsPage {
            set { _maximizeResultsPage = value; }
        }

        private theme theme {
            get {
                return theme.current;
            }
        }

        /// <summary>
        /// The last bottom-ruler and vertical-ruler updates seen, kept for pages shown later.
        /// </summary>
        PlotsBottomRulerViewModel latestBottomRulerUpdate;

        vertical_pointer_results? latestVerticalRulerUpdate;

        Action _onResultsPanelClosed;

        Action<string> _maximizeResultsPage;

        private bool _isEmbedded;

        /// <summary>
        /// The pages are built here but not added. `displayPage` puts the chosen one among the
        /// children.
        /// </summary>
        public override void create() {
            topToolbar = new SimpleNavigationTopToolbar();
            topToolbar.enableBackButton = true;
            // A 13-point semibold label on the theme's hot pink background. It is hidden again in
            // `style` unless the panel is embedded.
            expandButton = new LabelButtonUIViewEx {
                NormalStyle = theme.topToolbar.button.with(
                    fontOfConfiguration: font => font
                    .withSize(13)
                    .withWeight(NumericWeight.Semibold),
                    bkgdColorOfState: _ => theme.hotpinkColor),
                hidden = false,
            };
            addChildren(
                topToolbar,
                expandButton
            );

            shear = new ShearPage();
            tensileForcePage = new TensileForcePage();
            compressiveForcePage = new CompressiveForcePage();
            moment = new MomentPage();
            slope = new SlopePage();
            deflection = new DeflectionPage();
            axialDisplacement = new AxialDisplacementPage();
            shearStressPage = new ShearStressPage();
            topBendingStressPage = new TopBendingStressPage();
            bottomBendingStressPage = new BottomBendingStressPage();
        }

        /// <summary>
        /// The expand button only shows in the embedded layout.
        /// </summary>
        public override void style() {
            base.style();
            topToolbar.style();
            expandButton.styleInTheme();
            expandButton.hidden = !_isEmbedded;
        }

        /// <summary>
        /// With no page open, the close control closes the whole panel; with a page open, it only
        /// returns to the chart list.
        /// </summary>
        public override void wireEvents() {
            topToolbar.closeRect.onClick = () => {
                if (currentPage == null) {
                    _onResultsPanelClosed();
                } else {
                    currentPage = null;
                    topToolbar.labelText = "Charts";
                    displayPageInHost();
                }
            };
            expandButton.onClick = _ => {
                _maximizeResultsPage(currentPage);
            };
            topToolbar.wireEvents();
            _controller.onDiagramsUpdate += receiveDiagramsUpdate;
            _controller.onCrossSectionAnalysisChanged += receivePropsUpdate;
            // Takes the controller's cached diagrams update if it has one, otherwise keeps
            // whatever was already stored.
            latestUpdate = _controller.latestDiagramsUpdate ?? latestUpdate;
        }

        /// <summary>
        /// Mirrors `wireEvents`. Without the `-=` lines the controller's events keep calling into
        /// this panel after it is taken down.
        /// </summary>
        public override void unwireEvents() {
            topToolbar.closeRect.onClick = null;
            expandButton.onClick = null;
            topToolbar.unwireEvents();
            _controller.onDiagramsUpdate -= receiveDiagramsUpdate;
            _controller.onCrossSectionAnalysisChanged -= receivePropsUpdate;
        }

        /// <summary>
        /// Embedded, the expand button sits 13 points in at the screen's top margin, and
        /// `topToolbarBottom` stays 0, so content starts at the top. Otherwise content starts below
        /// the toolbar plus the top margin. For example, a 44-point toolbar and a 20-point margin
        /// give content at y = 64 with height − 64 left.
        /// </summary>
        public override void LayoutSubviews() {
            base.LayoutSubviews();
            double topToolbarBottom = 0;
            if (_isEmbedded) {
                expandButton.frame = new Rectangle(13, Screen.topMargin, expandButton.idealWidth, expandButton.idealHeight);
                topToolbar.frame = topToolbar.bounds;
                topToolbar.frame = topToolbar.bounds;
                topToolbar.frame = new Rectangle(0, 0, width, toolbarHeight);
            } else {
                topToolbar.frame = topToolbar.bounds;
                topToolbar.frame = topToolbar.bounds;
                topToolbar.frame = new Rectangle(0, 0, width, toolbarHeight);
                topToolbarBottom = topToolbar.y + topToolbar.height + Screen.topMargin;
            }
            // Every child other than the toolbar and expand button (in practice the shown page)
            // fills the area under the toolbar.
            foreach (var child in GetChildrenExcluding(topToolbar).Where(c => c != expandButton)) {
                child.frame = new Rectangle(0, topToolbarBottom, width, height - topToolbarBottom);
            }
            // All ten pages are given this frame, shown or not, so a page is already sized when
            // `displayPage` adds it.
            var cardHeight = height - topToolbarBottom;
            shear.frame = new Rectangle(0, topToolbarBottom, width, cardHeight);
            tensileForcePage.frame = new Rectangle(0, topToolbarBottom, width, cardHeight);
            compressiveForcePage.frame = new Rectangle(0, topToolbarBottom, width, cardHeight);
            moment.frame = new Rectangle(0, topToolbarBottom, width, cardHeight);
            slope.frame = new Rectangle(0, topToolbarBottom, width, cardHeight);
            deflection.frame = new Rectangle(0, topToolbarBottom, width, cardHeight);
            axialDisplacement.frame = new Rectangle(0, topToolbarBottom, width, cardHeight);
            shearStressPage.frame = new Rectangle(0, topToolbarBottom, width, cardHeight);
            topBendingStressPage.frame = new Rectangle(0, topToolbarBottom, width, cardHeight);
            bottomBendingStressPage.frame = new Rectangle(0, topToolbarBottom, width, cardHeight);
        }

        /// <summary>
        /// Maps a page name to one of the ten pages; any other name throws `ArgumentException`. A
        /// page that is still null because `create` has not run is ignored without changing the
        /// current page.
        /// </summary>
        public void displayPage(string name, bool skipUpdates = false) {
            ResultsPage page;
            switch(name) {
                case "shear":
                    page = shear;
                    break;

                case "tensile_force":
                    page = tensileForcePage;
                    break;

                case "compressive_force":
                    page = compressiveForcePage;
                    break;

                case "moment":
                    page = moment;
                    break;

                case "slope":
                    page = slope;
                    break;

                case "deflection":
                    page = deflection;
                    break;

                case "axial_displacement":
                    page = axialDisplacement;
                    break;

                case "shear_stress":
                    page = shearStressPage;
                    break;

                case "bending_stress_top":
                    page = topBendingStressPage;
                    break;

                case "bending_stress_bottom":
                    page = bottomBendingStressPage;
                    break;

                default:
                    throw new ArgumentException(name + " is not a valid results page!");
            }
            if (page == null)
                return;
            currentPage = name;
            // Pages that are not a `ChartPage` leave the toolbar label null.
            topToolbar.labelText = (page as ChartPage)?.title;
            clearChildren();
            this.selectedPage = page;
            if (!skipUpdates) {
                receivePropsUpdate(latestBottomRulerUpdate);
            }

            displayPageInHost();
        }

        /// <summary>
        /// Same as closing from the toolbar with a page open, and also switches the toolbar to its
        /// close mode.
        /// </summary>
        void closePage() {
            currentPage = null;
            toolbarCloseMode = ToolbarCloseMode.Close;
            topToolbar.labelText = "Charts";
            displayPageInHost();
        }

        /// <summary>
        /// The host's active page name follows `currentPage`. The add order makes the expand button
        /// the topmost child. The controller is handed to the chart before it receives the cached
        /// update, because its `receiveProps` reads `_controller`.
        /// </summary>
        void displayPageInHost() {
            ixtaro.app.ConsoleApp.activePageName = currentPage;
            clearChildren();
            addChildren(topToolbar);
            if (currentPage != null && selectedPage != null) {
                if (selectedPage is ChartPage chart) chart.controller = _controller;
                addChildren(selectedPage);
                (selectedPage as ChartPage)?.receiveProps(latestUpdate);
            }
            addChildren(expandButton);
            // the native views of the children just taken off leave on the main loop's next turn: those shown again are put back after it
            runInNativeThreadIfThereIsOne(() => native().addSubviews(children.Select(c => c.native()).ToArray()));
            setNeedsLayout();
        }

        /// <summary>
        /// Only pages with an equations area take this update.
        /// </summary>
        public void receivePropsUpdate((EquationPartition[] equations, bool enableStrengthOutput, view_output_flags? usedFlags) a) {
            foreach (var r in getPages().OfType<ChartPageWithEquations>()) {
                r.receiveProps(a);
            }
        }

        /// <summary>
        /// Caches the diagrams part before fanning out, so a page shown later gets it in
        /// `displayPageInHost`. The horizontal-pointer part of the tuple is not used here.
        /// </summary>
        public void receivePropsUpdate((diagrams_update, horizontal_pointer_results? update) update) {
            latestUpdate = update.Item1;
            foreach (var r in getPages().OfType<ChartPage>()) {
                r.receiveProps(update.Item1);
                r.invalidate();
            }
        }

        public void receivePropsUpdate(horizontal_pointer_results? update) {
            foreach (var r in getPages().OfType<ChartPage>()) {
                r.receiveProps(update);
                r.invalidate();
            }
        }

        /// <summary>
        /// Cached so `displayPage` can replay the latest bottom-ruler update.
        /// </summary>
        public void receivePropsUpdate(PlotsBottomRulerViewModel update) {
            latestBottomRulerUpdate = update;
            foreach (var r in getPages().OfType<ChartPage>()) {
                r.receiveProps(update);
                r.invalidate();
            }
        }

        /// <summary>
        /// Unlike the other fan-outs, this one does not invalidate the pages.
        /// </summary>
        public void receivePropsUpdate((internal_stress_vertical_plots? plots, max_internal_stress_vertical_plots? v, limit_plot_vectors? limitPlots, stress_ratios? stressChecks) update) {
            foreach (var r in getPages().OfType<ChartPage>()) {
                r.receiveProps(update);
            }
        }

        public void receivePropsUpdate(vertical_pointer_results? update) {
            latestVerticalRulerUpdate = update;
            foreach (var r in getPages().OfType<ChartPage>()) {
                r.receiveProps(update);
            }
        }

        public void triggerClearInteractionConditionally(FocusableView excludedView) {
            foreach (var r in getPages()) {
                r.triggerClearInteractionConditionally(excludedView);
            }
        }

        /// <summary>
        /// A snapshot list, so the loops over it are not affected if the children change while they
        /// run.
        /// </summary>
        System.Collections.Generic.List<ResultsPage> getPages() {
            return children.Where(c => c is ResultsPage).Cast<ResultsPage>().ToList();
        }
    }
}
