/*
 * Builds and lays out the beam design screen. create makes its cards, result cards, support and
 * load lists, ten diagram views, two stress plots, and the notes, annotations, message and
 * disclaimer views. wireEvents then gives the shared BeamDesignViewController to those children
 * and subscribes to its redraw, full-results and diagram events, so create has to run first. Those
 * events reach the children through onModelRedraw, receiveFullResults and the receiveProps
 * overloads. LayoutSubviews stacks one column below a width of 678 and a three-column grid
 * otherwise, with the load list inline above 1024. Placements name flowNext as their flow, so the
 * order of the calls sets the order of the views.
 */
using System;
using System.Collections.Generic;
using System.Numerics;
using System.Diagnostics;
using System.Linq;

using jalrofen;
using jalrofen.drawing;
using jalrofen.view;

using ixsavo.updatemaker;
using ixsavo.calculation;
using ixsavo.model.design;
using ixsavo.model.solver;
using ixsavo.model.calculation;
using ixsavo.model.limits;
using ixsavo.model.plots;
using ixsavo.udl;
using ixsavo.view;
using ixsavo.view.header;
using ixsavo.view.design;
using ixsavo.view.design.bottombuttons;
using ixsavo.view.design.cards;
using ixsavo.view.design.geometrycard;
using ixsavo.view.design.loadlist;
using ixsavo.view.design.materialcard;
using ixsavo.view.design.messageview;
using ixsavo.view.design.model;
using ixsavo.view.design.plot;
using ixsavo.view.design.shapeeditor;
using ixsavo.view.design.shapelibrary;
using ixsavo.view.design.controller;
using ixsavo.view.data.perfs;
using ixsavo.view.menus;
using ixsavo.view.menus.menulist;
using ixsavo.view.min.plot;
using ixsavo.view.beam;
using ixsavo.view.components;
using dry;
using ixsavo.view.min.diagrams;
using ixsavo.view.design.materialcard;
using ixsavo.view.crosssections;
using ixsavo.view.material;

namespace ixsavo.view.design.editor {
    class DesignContentScrollView : PortableVerticalScrollView, FocusableView {
        /// <summary>
        /// Default controller, replaced through the controller setter. wireEvents hands the one
        /// held at that moment to the children and subscribes to it, and unwireController detaches
        /// from whichever one is held when it runs. Swap it between unwireEvents and wireEvents,
        /// not while wired.
        /// </summary>
        private BeamDesignViewController controller_ = new BeamDesignViewController ();
        AnnotationsView maybeAnnotationsView_;
        DesignMethodCard designMethodCard_;
        ixsavo.view.design.messageview.MessageView messageView_;
        MaterialCard materialCard_;
        GeometryCardView geometryCardView_;
        CrossSectionEditCard crossSectionEditCard_;
        BendingStressPlotView bendingStressPlot;
        ShearStressPlotView shearStressPlot;
        ShearCard shearCard_;
        ShearResultsCard shearResultsCard_;
        FlexureCard flexureCard_;
        FlexureResultsCard flexureResultsCard_;
        TensionCard tensionCard_;
        TensionResultsCard tensionResultsCard_;
        CompressionCard compressionCard_;
        CompressionResultsCard compressionResultsCard_;
        BeamCard beamCard_;
        DeflectionCard deflectionCard_;
        SupportListView supportListView_;
        LoadListView loadListView_;
        DesignBeamView designBeamView_;
        CombinationsView combinationsView_;
        DiagramView shearDiagramView_;
        DiagramView tensileForceDiagramView_;
        DiagramView compressiveForceDiagramView_;
        DiagramView momentDiagramView_;
        DiagramView slopeDiagramView_;
        DiagramView deflectionDiagramView_;
        DiagramView axialDisplacementDiagramView_;
        DiagramView shearStressDiagramView_;
        DiagramView topBendingStressDiagramView_;
        DiagramView bottomBendingStressDiagramView_;
        DisclaimerView disclaimerView_;
        /// <summary>
        /// Set when the content height changes or a projection ends, and cleared again by
        /// updateInlineLoadList. While it is set, both layouts leave the annotations view where it
        /// was, and the mobile layout does the same with the notes view.
        /// </summary>
        bool inlineLoadListDirty = false;
        /// <summary>
        /// Whether the last layout pass had a width above 1024. A change in it adds or removes the
        /// load list as a child, and the grid layout flows the load list only while it is true.
        /// </summary>
        bool usingInlineLoadList = false;
        /// <summary>
        /// Selective render flags, null until set. create ORs view_output_flags.all into them when
        /// they exist and leaves a null alone.
        /// </summary>
        view_output_flags? oldProps;
        /// <summary>
        /// Content height at the end of the last pass that saw it change. LayoutSubviews compares
        /// against it before laying out, to mark the inline load list dirty, and after, to refresh
        /// the view model once per height change.
        /// </summary>
        double _lastContentHeight;
        /// <summary>
        /// Whether the model had any localized messages at the last maybeUpdateMessageView. With
        /// it, the message view is emptied once when the messages go away, not on every later call.
        /// </summary>
        bool hadMessages = false;

        /// <summary>
        /// Only stores the controller and does not rewire, so the handlers on the previously held
        /// controller stay until unwireEvents.
        /// </summary>
        public BeamDesignViewController controller { set { controller_ = value; } }
        /// <summary>
        /// The y at which both layouts begin their flow.
        /// </summary>
        public double defaultTopPadding { get; set; }
        /// <summary>The alert the content shows the design's errors in (the read-only preview's).</summary>
        public ErrorAlert errorAlert { set; private get; }
        /// <summary>Called when the user begins to touch the content: the views around it give up their focus.</summary>
        public Action onInteractionBegin = () => { };
        protected override void touchesBegan(touch_args args) => onInteractionBegin();
        /// <summary>Focus went elsewhere: the views in the content, other than the one that took it, give up their interaction.</summary>
        public void triggerClearInteractionConditionally(FocusableView excludedView) {
            foreach (var child in children) child.requestClearViewAndSubviewsOfInteraction(view => view != excludedView);
        }
        /// <summary>The user's load limits the content shows (the least combined loads checked for creep and sway), and beside each the button that sets it back to its default, hidden until its limit is tapped.</summary>
        public readonly (LabelButtonUIViewEx creepDisplayLimit, LabelButtonUIViewEx swayDisplayLimit) lastUserSettings = (new LabelButtonUIViewEx(), new LabelButtonUIViewEx());
        public readonly LabelButtonUIViewEx creepDeleteButton = new LabelButtonUIViewEx { hidden = true }, swayDeleteButton = new LabelButtonUIViewEx { hidden = true };

        /// <summary>
        /// This setter and the ones after it, up to disclaimerView, only store the child in its
        /// underscore field. create assigns through them, and the rest of the class reads the
        /// fields.
        /// </summary>
        public AnnotationsView maybeAnnotationsView {
            set {
                maybeAnnotationsView_ = value;
            }
        }

        DesignMethodCard designMethodCard {
            set { designMethodCard_ = value; }
        }

        ixsavo.view.design.messageview.MessageView messageView {
            set { messageView_ = value; }
        }

        public MaterialCard materialCard {
            set {
                materialCard_ = value;
            }
        }

        public GeometryCardView geometryCardView {
            set {
                geometryCardView_ = value;
            }
        }

        public CrossSectionEditCard crossSectionEditCard {
            set {
                crossSectionEditCard_ = value;
            }
        }

        ShearCard shearCard {
            set {
                shearCard_ = value;
            }
        }

        ShearResultsCard shearResultsCard {
            set {
                shearResultsCard_ = value;
            }
        }

        FlexureCard flexureCard {
            set {
                flexureCard_ = value;
            }
        }

        FlexureResultsCard flexureResultsCard {
            set {
                flexureResultsCard_ = value;
            }
        }

        TensionCard tensionCard {
            set {
                tensionCard_ = value;
            }
        }

        TensionResultsCard tensionResultsCard {
            set {
                tensionResultsCard_ = value;
            }
        }

        CompressionCard compressionCard {
            set {
                compressionCard_ = value;
            }
        }

        CompressionResultsCard compressionResultsCard {
            set {
                compressionResultsCard_ = value;
            }
        }

        BeamCard beamCard {
            set {
                beamCard_ = value;
            }
        }

        DeflectionCard deflectionCard {
            set {
                deflectionCard_ = value;
            }
        }

        SupportListView supportListView {
            set {
                supportListView_ = value;
            }
        }

        LoadListView loadListView {
            set {
                loadListView_ = value;
            }
        }


        public DesignBeamView designBeamView {
            set {
                designBeamView_ = value;
            }

        }

        CombinationsView combinationsView {
            set {
                combinationsView_ = value;
            }
        }

        DiagramView shearDiagramView {
            set {
                shearDiagramView_ = value;
            }
        }

        DiagramView tensileForceDiagramView {
            set {
                tensileForceDiagramView_ = value;
            }
        }

        DiagramView compressiveForceDiagramView {
            set { compressiveForceDiagramView_ = value; }
        }

        DiagramView momentDiagramView {
            set { momentDiagramView_ = value; }
        }

        DiagramView slopeDiagramView {
            set {
                slopeDiagramView_ = value;
            }
        }

        DiagramView deflectionDiagramView
        {
            set {
                deflectionDiagramView_ = value;
            }
        }
        
        DiagramView axialDisplacementDiagramView {
            set {
                axialDisplacementDiagramView_ = value;
            }
        }

        DiagramView shearStressDiagramView {
            set {
                shearStressDiagramView_ = value;
            }
        }

        DiagramView topBendingStressDiagramView {
            set {
                topBendingStressDiagramView_ = value;
            }
        }

        DiagramView bottomBendingStressDiagramView {
            set {
                bottomBendingStressDiagramView_ = value;
            }
        }


        public NotesView maybeNotesView {
            set {
                maybeNotesView_ = value;
            }
        }

        DisclaimerView disclaimerView {
            set {
                disclaimerView_ = value;
            }
        }

        public bool isReadOnly {
            set { }
        }

        public bool allowResponsive {
            set { }
        }

        public bool isFrameBeam {
            set { }
        }
        public bool isEmbeddedFrameBeam {
            set { }
        }

        NotesView maybeNotesView_ = null;

        /// <summary>
        /// Upgrade prompt made in create. Neither layout flows it; both pin it near the top-left
        /// corner with 20 added to its fitted width and height.
        /// </summary>
        UpgradePlacementView maybePlacement = null;
        /// <summary>
        /// Value of controller_.projectPerformed at the previous onUpdateViewModel, kept to catch
        /// it turning from true to false.
        /// </summary>
        bool lastProjectPerformed = false;

        /// <summary>
        /// Accessors for oldProps, the selective render flags that create updates.
        /// </summary>
        view_output_flags? selectiveRenderProps() => oldProps;
        void setSelectiveRenderProps(view_output_flags props) => oldProps = props;

        /// <summary>The design method card shows the design's method.</summary>
        void onDesignMethodChange() => designMethodCard_.receiveProps((controller_.model.design as ixsavo.model.design.BeamAnalysisFile)?.designMethod);

        /// <summary>The pointer reached a limit on the diagrams: the device taps.</summary>
        void notifyAtLimit(bool atLimit) { if (atLimit) native().performHapticFeedback(HapticFeedback.RIGID); }

        /// <summary>The line for the diagram of that key when it is the one named, else none.</summary>
        static diagram_list_line ls(string name, string key, diagram_list_line ln) => name == key ? ln : null;

        #region flow: the layout puts each view after the ones placed before it, in rows as wide as the content
        /// <summary>
        /// Cursor that flowNext keeps between calls. flowX and flowY are where the next view goes,
        /// and flowRowBottom is the lowest bottom placed so far. flowColumnWidth, when above zero,
        /// is the width given to each placed view.
        /// </summary>
        double flowLeft, flowRight, flowX, flowY, flowRowBottom, flowGap, flowColumnWidth;
        /// <summary>
        /// The mobile layout takes this as its content height after the last view is flowed.
        /// </summary>
        double flowBottom => flowRowBottom;

        /// <summary>
        /// Resets the cursor to (left, top) with no row started. A layout pass calls it before its
        /// first view so positions from the previous pass do not carry over.
        /// </summary>
        void beginFlow(double left, double right, double top, double gap, double columnWidth = 0) {
            (flowLeft, flowRight, flowX, flowY, flowRowBottom, flowGap, flowColumnWidth) = (left, right, left, top, top, gap, columnWidth);
        }

        /// <summary>The view's frame: as wide as its placement (or a column), as tall as given (or its natural height), after the last one.</summary>
        rectangle flowNext(IPortableView view, placement p) {
            // A hidden view keeps its frame and takes no room: the cursor does not move.
            if (view.hidden) return view.frame;
            // A column width overrides the placement's. Otherwise the placement width is used,
            // capped at the flow's width.
            var width = flowColumnWidth > 0 ? flowColumnWidth : Math.Min(p.width, flowRight - flowLeft);
            // The given height is used only for a fixed-height placement with no modifiers and a
            // positive height. Any other view is measured at the chosen width.
            var height = p.fixedHeight && p.modifiers == null && p.height > 0 ? p.height : view.getNaturalSize(width).height;
            // Wrap to a new row when the view would pass the right edge by more than half a point,
            // unless it is first in its row. Example with right 1000, gap 17 and columns 322:
            // views start at x 0, 339 and 678. The third ends at exactly 1000 and stays; the
            // fourth would start at 1017, so it wraps to x 0, one gap below the row's lowest
            // bottom.
            if (flowX > flowLeft && flowX + width > flowRight + 0.5) (flowX, flowY) = (flowLeft, flowRowBottom + flowGap);
            var frame = new rectangle(flowX, flowY, width, height);
            // The next view starts one gap past this one's right edge.
            flowX += width + flowGap;
            // The tallest view in a row sets where the next row begins.
            flowRowBottom = Math.Max(flowRowBottom, frame.bottom);
            return frame;
        }
        #endregion

        #region line counts: how many lines of text each card shows, how many diagrams each diagram view
        /// <summary>
        /// Heights the mobile layout gives per line of card text and per shown diagram.
        /// </summary>
        const double textLineHeight = 25, diagramHeight = 320;
        /// <summary>
        /// A new line_counts on each access, so its counts are measured at the moment they are
        /// read.
        /// </summary>
        line_counts lineCounts => new line_counts(this);
        static float getTextViewHeight(int lines) => (float)(lines * textLineHeight);
        static float getDiagramViewHeight(int diagrams) => (float)(diagrams * diagramHeight);
        /// <summary>
        /// A hidden view counts as no lines. Otherwise its natural height at the content width
        /// (capped at 1024) is divided by 25 and rounded up. Example: a card 60 tall measures 2.4
        /// lines, counts as 3, and getTextViewHeight gives it 75.
        /// </summary>
        int lines(IPortableView view) => view.hidden ? 0 : (int)Math.Ceiling(view.getNaturalSize(Math.Min(1024, bounds.width)).height / textLineHeight);
        /// <summary>
        /// A shown diagram view counts as one diagram, 320 tall; a hidden one counts as none.
        /// </summary>
        static int diagrams(IPortableView view) => view.hidden ? 0 : 1;

        /// <summary>The view's text may take other lines now: it lays itself out again.</summary>
        void lineCountUpdateModifier(IPortableView view) => view.nativeView?.relayout();
        /// <summary>The beam card lays out in one column.</summary>
        void beamCardUpdateModifier(IPortableView view) => beamCard_.isMultiColumn = false;

        /// <summary>
        /// Reads the children's fields through v on each property get, so a card hidden or replaced
        /// since the last read is measured as it is now.
        /// </summary>
        class line_counts {
            readonly DesignContentScrollView v;
            public line_counts(DesignContentScrollView v) { this.v = v; }
            public int shearResultsCardTextView => v.lines(v.shearResultsCard_);
            public int flexureCardTextView => v.lines(v.flexureCard_);
            public int flexureResultsCardTextView => v.lines(v.flexureResultsCard_);
            public int tensionCardTextView => v.lines(v.tensionCard_);
            public int tensionResultsCardTextView => v.lines(v.tensionResultsCard_);
            public int compressionCardTextView => v.lines(v.compressionCard_);
            public int compressionResultsCardTextView => v.lines(v.compressionResultsCard_);
            public int deflectionCardTextView => v.lines(v.deflectionCard_);
            public int combinationsViewTextView => v.lines(v.combinationsView_);
            public int shearDiagramView => diagrams(v.shearDiagramView_);
            public int tensileForceDiagramView => diagrams(v.tensileForceDiagramView_);
            public int compressiveForceDiagramView => diagrams(v.compressiveForceDiagramView_);
            public int momentDiagramView => diagrams(v.momentDiagramView_);
            public int slopeDiagramView => diagrams(v.slopeDiagramView_);
            public int deflectionDiagramView => diagrams(v.deflectionDiagramView_);
            public int axialDisplacementDiagramView => diagrams(v.axialDisplacementDiagramView_);
            public int shearStressDiagramView => diagrams(v.shearStressDiagramView_);
            public int topBendingStressDiagramView => diagrams(v.topBendingStressDiagramView_);
            public int bottomBendingStressDiagramView => diagrams(v.bottomBendingStressDiagramView_);
        }
        #endregion

        /// <summary>
        /// Built on each access from the current fields, so both arrays hold nulls before create.
        /// wireEvents casts each entry here to Card.
        /// </summary>
        IPortableView[] cards => new IPortableView[] { designMethodCard_, materialCard_, geometryCardView_, shearCard_, flexureCard_, tensionCard_, compressionCard_, beamCard_, deflectionCard_ };
        /// <summary>
        /// The ten diagram views, in the order create makes them.
        /// </summary>
        DiagramView[] diagramViews => new[] { shearDiagramView_, tensileForceDiagramView_, compressiveForceDiagramView_, momentDiagramView_, slopeDiagramView_, deflectionDiagramView_, axialDisplacementDiagramView_, shearStressDiagramView_, topBendingStressDiagramView_, bottomBendingStressDiagramView_ };

        /// <summary>
        /// Styles this view, then each child.
        /// </summary>
        public override void style() {
            base.style();
            foreach (var child in children) child.style();
        }

        /// <summary>The cards and diagrams work with the design's controller; the content follows its redraws and results.</summary>
        public override void wireEvents() {
            base.wireEvents();
            // Each card gets the controller held now. So do the section editor, the diagrams and
            // their interactions, the annotations, combinations and beam views, and both lists
            // below.
            foreach (var card in cards) ((Card)card).controller = controller_;
            crossSectionEditCard_.designViewController = controller_;
            // The chained assignment gives the diagram and its interaction the same controller.
            foreach (var diagram in diagramViews) diagram.designController = diagram.interaction.designViewController = controller_;
            maybeAnnotationsView_.controller = combinationsView_.controller = designBeamView_.designViewController = controller_;
            supportListView_.designViewController = loadListView_.designViewController = controller_;
            // Opening the section library pushes CrossSectionsActivity with the controller's user
            // context and the model's collection, design and frame.
            geometryCardView_.onOpenSectionLibrary = () => jalrofen.app.Platform.Current.UIFramework.pushp<CrossSectionsActivity>(controller_.userContext, (controller_.model.collection, controller_.model.design, controller_.model.frame), default);
            // The controller's material panel callback gets the first chance. The library is
            // pushed when that callback is absent or does not return true.
            materialCard_.onOpenMaterialLibrary = () => { if (controller_.displayMaterialSelectPanel?.Invoke() != true) jalrofen.app.Platform.Current.UIFramework.pushp<MaterialLibraryController>(controller_.userContext, new material_activity_context { designId = (controller_.model.collection, (controller_.model.design as ixsavo.model.design.BeamAnalysisFile)?.id) }, default); };
            foreach (var diagram in diagramViews) diagram.unwireEvents(); // (the diagrams wire themselves as they are made)
            foreach (var child in children) child.wireEvents();
            // Detach first so that wiring twice does not subscribe the handlers twice; removing a
            // C# event handler that was never added does nothing.
            unwireController();
            controller_.model.onRedraw += onModelRedraw;
            controller_.onFullResults += receiveFullResults;
            controller_.onDiagramsUpdate += receiveProps;
            // These two are plain assignments that replace any earlier callback, and
            // unwireController leaves them set.
            controller_.relayoutScrollView = setNeedsLayout;
            controller_.invalidateScrollViewAndMessageViewCallback = maybeUpdateMessageView;
            // With a design already loaded, an immediate redraw fills the content without waiting
            // for the next change.
            if (controller_.model.design != null) controller_.model.triggerRedraw();
        }

        /// <summary>
        /// Unwires the children before detaching from the controller's events.
        /// </summary>
        public override void unwireEvents() {
            base.unwireEvents();
            foreach (var child in children) child.unwireEvents();
            unwireController();
        }

        /// <summary>
        /// Removes the three handlers wireEvents adds from the controller held now.
        /// </summary>
        void unwireController() {
            controller_.model.onRedraw -= onModelRedraw;
            controller_.onFullResults -= receiveFullResults;
            controller_.onDiagramsUpdate -= receiveProps;
        }

        /// <summary>The design changed (the cards read it again themselves): the method card, the section editor, the annotations, the support and load lists and the messages follow.</summary>
        void onModelRedraw() {
            onDesignMethodChange();
            onCrossSectionChange();
            maybeAnnotationsView_.onUpdateViewModel();
            supportListView_.updateViewModels(null);
            loadListView_.updateViewModels(null);
            maybeUpdateMessageView();
        }

        /// <summary>The section editor takes the design's section (when it has one the editor draws): it is as tall as it needs.</summary>
        void onCrossSectionChange() {
            if (controller_.sectionModel is not { } section) return;
            crossSectionEditCard_.receiveProps(new ReadOnlyCrossSectionView { Diagram = section });
            setNeedsLayout();
        }

        public override void create() {
            base.create ();

            // When selective render props were set before create, every output flag is turned on
            // in them; when none were set they stay null.
            var maybeProps = selectiveRenderProps();
            if (null != maybeProps) {
                var props = maybeProps.Value | view_output_flags.all;
                setSelectiveRenderProps (props);
            }

            // Upgrade prompt: a tap presents the upgrade modal through the controller class's
            // transitions.
            maybePlacement = new UpgradePlacementView ();
            addSubview (maybePlacement);
            maybePlacement.styleAcceptingPro ();
            maybePlacement.addOnClickListener (delegate (object sender) {
                BeamDesignViewController.transitions.presentUpgradeModal ();
            });

            messageView = new ixsavo.view.design.messageview.MessageView ();
            addSubview (messageView_);

            designMethodCard = new DesignMethodCard ();
            addSubview (designMethodCard_);
            designMethodCard_.addBottomSeparator ();
            // The method card is filled at once from the controller's model, so a controller with
            // a model must be in place before create.
            onDesignMethodChange ();
            designMethodCard_.addOnClickListener (delegate (object sender) {
                controller_.showDesignMethods();
            });

            // The annotations view gets the controller here and again in wireEvents. It is added
            // as a child near the end, after the diagrams.
            maybeAnnotationsView = new AnnotationsView () { controller = controller_ };

            materialCard = new MaterialCard ();
            geometryCardView = new GeometryCardView ();
            crossSectionEditCard = new CrossSectionEditCard ();
            shearCard = new ShearCard ();
            shearResultsCard = new ShearResultsCard ();
            flexureCard = new FlexureCard ();
            flexureResultsCard = new FlexureResultsCard ();
            tensionCard = new TensionCard ();
            tensionResultsCard = new TensionResultsCard ();
            compressionCard = new CompressionCard ();
            compressionResultsCard = new CompressionResultsCard (); ;
            beamCard = new BeamCard ();
            deflectionCard = new DeflectionCard ();
            supportListView = new SupportListView ();
            loadListView = new LoadListView ();
            designBeamView = new DesignBeamView ();
            combinationsView = new CombinationsView ();
            // Each diagram view takes a helper that picks the quantity it plots.
            shearDiagramView = new DiagramView { helper = new ShearDiagramHelper () };
            tensileForceDiagramView = new DiagramView { helper = new TensileForceDiagramHelper () };
            compressiveForceDiagramView = new DiagramView { helper = new CompressiveForceDiagramHelper () };
            momentDiagramView = new DiagramView { helper = new MomentDiagramHelper () };
            slopeDiagramView = new DiagramView { helper = new SlopeDiagramHelper () };
            deflectionDiagramView = new DiagramView { helper = new DeflectionDiagramHelper () };
            axialDisplacementDiagramView = new DiagramView { helper = new AxialDisplacementDiagramHelper () };
            shearStressDiagramView = new DiagramView { helper = new ShearStressDiagramHelper () };
            topBendingStressDiagramView = new DiagramView { helper = new TopBendingStressDiagramHelper () };
            bottomBendingStressDiagramView = new DiagramView { helper = new BottomBendingStressDiagramHelper () };
            bendingStressPlot = new BendingStressPlotView ();
            shearStressPlot = new ShearStressPlotView ();
            maybeNotesView = new NotesView () {
                controller = controller_
            };
            disclaimerView = new DisclaimerView ();

            // Children are added in this order. The message view and method card were added above;
            // the annotations, notes and disclaimer follow the captions.
            addSubview (materialCard_);
            addSubview (geometryCardView_);
            addSubview (bendingStressPlot);
            addSubview (shearStressPlot);
            addSubview (crossSectionEditCard_);
            addSubview (shearCard_);
            addSubview (shearResultsCard_);
            addSubview (flexureCard_);
            addSubview (flexureResultsCard_);
            addSubview (tensionCard_);
            addSubview (tensionResultsCard_);
            addSubview (compressionCard_);
            addSubview (compressionResultsCard_);
            addSubview (beamCard_);
            addSubview (deflectionCard_);
            addSubview (supportListView_);
            addSubview (loadListView_);
            addSubview (shearDiagramView_);
            addSubview (tensileForceDiagramView_);
            addSubview (compressiveForceDiagramView_);
            addSubview (momentDiagramView_);
            addSubview (slopeDiagramView_);
            addSubview (deflectionDiagramView_);
            addSubview (axialDisplacementDiagramView_);
            addSubview (shearStressDiagramView_);
            addSubview (topBendingStressDiagramView_);
            addSubview (bottomBendingStressDiagramView_);
            addSubview (designBeamView_);
            addSubview (combinationsView_);
            // Each diagram gets its caption and the unit type of its values.
            tensileForceDiagramView_.setDescription ("Tensile Force (lb)", UnitType.force);
            compressiveForceDiagramView_.setDescription ("Compression Force (lb)", UnitType.force);
            shearDiagramView_.setDescription ("Shear Force (lb)", UnitType.force);
            momentDiagramView_.setDescription ("Moment (ft-lb)", UnitType.moment);
            slopeDiagramView_.setDescription ("Slope (rad)", UnitType.custom);
            deflectionDiagramView_.setDescription ("Deflection (in)", UnitType.deflection);
            axialDisplacementDiagramView_.setDescription ("Axial displacement (in)", UnitType.deflection);
            shearStressDiagramView_.setDescription ("Vertical Shear Stress (psi)", UnitType.stress);
            topBendingStressDiagramView_.setDescription ("Top Bending Stress (psi)", UnitType.stress);
            bottomBendingStressDiagramView_.setDescription ("Bottom Bending Stress (psi)", UnitType.stress);

            addSubview (maybeAnnotationsView_);
            addSubview (maybeNotesView_);
            addSubview (disclaimerView_);
        }

        public override void LayoutSubviews() {
            base.LayoutSubviews ();

            // The content height moved since the last pass. The flag is set here and cleared again
            // inside updateInlineLoadList, which first refreshes the view model when the load list
            // is inline.
            if (this._lastContentHeight != this.contentSize.height) {
                this.inlineLoadListDirty = true;
                this.updateInlineLoadList();
            }

            // Widths above 1024 show the load list inline in the grid.
            var useInlineLoadList = bounds.width > 1024;

            // On a change, going inline adds the load list as a child, while leaving inline
            // removes it only at widths of 678 or more. Example: going from 1100 to 800 removes
            // it, but going from 1100 to 600 keeps it because the mobile layout places it.
            if (useInlineLoadList != this.usingInlineLoadList) {
                this.usingInlineLoadList = useInlineLoadList;

                if (this.usingInlineLoadList) {
                    this.addSubview(loadListView_);
                } else if (bounds.width >= 678) {
                    this.removeSubview(loadListView_);
                }
            }

            if (bounds.width < 678) {
                // The mobile layout places the load list, so it is put back if an earlier grid
                // pass removed it.
                if (!children.Contains(loadListView_)) this.addSubview(loadListView_);
                layoutMobileView();
            } else {
                layoutMultiColumnView();
            }
            
            // Refresh the view model once per content height change, then remember the height for
            // the next pass.
            if (contentSize.height != this._lastContentHeight) {
                this.onUpdateViewModel();
                this._lastContentHeight = contentSize.height;
            }
        }

        void layoutMobileView() {
            var bounds = this.bounds;
            var contentSize = this.contentSize;

            // center left margin of bounds
            var m = 6.0f;
            var o = new Point(m, 0);

            // The height is rebuilt from the flow below, starting at zero.
            contentSize.height = 0.0f;
            // Content is at most 1024 wide. r spans the bounds less the margin, is fitted to w by
            // fill_aspect, and is moved m to the right.
            var w = Math.Min(1024, bounds.width);
            var r = new rectangle( new Point(), new Point(bounds.width - m, bounds.height) );
            r = r.fill_aspect(w, 0.1f);
            r = r.translate(o);

            // left aligned
            int zIndex = 0;
            // Views are leading-aligned in r and positioned by flowNext. zIndex rises by one per
            // placed view and is merged into its placement.
            placement p = new placement() {
                frame = r,
                alignment = jalrofen.view.alignment.leading,
                flow = flowNext,
            } ;
            // One flow down r, with no gap and no column width, starting at defaultTopPadding. A
            // view as wide as the flow fills its row, so the next one wraps below it.
            beginFlow(r.x, r.x + r.width, defaultTopPadding, 0);

            // ensure nonnegative results.
            contentSize.width = Math.Max( p.width, 0 ) ;

            // The annotations view is left out while the inline load list is dirty.
            if (!inlineLoadListDirty) {
                maybeAnnotationsView_.setFrameFromParentLayout(
                    new placement(p).applyModifier(
                        lineCountUpdateModifier
                    ).merge(zIndex++)
                );
            }

            // An empty message view is not placed: it keeps its old frame and takes no z index.
            if (!messageView_.isEmpty) {
                messageView_.setFrameFromParentLayout(
                    (new placement(p).applyModifier(lineCountUpdateModifier)).merge(zIndex++)
                );
            }

            // These four are sized by flowNext from their natural height, with the line count
            // modifier relaying out their text.
            designMethodCard_.setFrameFromParentLayout(new placement(p).applyModifier(lineCountUpdateModifier).merge(zIndex++));
            materialCard_.setFrameFromParentLayout(new placement(p).applyModifier(lineCountUpdateModifier).merge(zIndex++));
            geometryCardView_.setFrameFromParentLayout(new placement(p).applyModifier(lineCountUpdateModifier).merge(zIndex++));
            crossSectionEditCard_.setFrameFromParentLayout(new placement(p).applyModifier(lineCountUpdateModifier).merge(zIndex++));

            // The shear card is placed only when isShown, and only then takes a z index.
            if (shearCard_.isShown) {
                shearCard_.setFrameFromParentLayout(
                    (new placement(p)).merge(zIndex)
                );
                zIndex += 1;
            }

            // Result and check cards get a fixed height of 25 per line of their current text; a
            // card measured at 3 lines is 75 tall.
            shearResultsCard_.setFrameFromParentLayout(
                (new placement(p) {
                    height = getTextViewHeight(lineCounts.shearResultsCardTextView)
                }).merge(zIndex++)
            );

            flexureCard_.setFrameFromParentLayout(
                (new placement(p) {
                    height = getTextViewHeight(lineCounts.flexureCardTextView)
                }).merge(zIndex++)
            );

            flexureResultsCard_.setFrameFromParentLayout(
                (new placement(p) {
                    height = getTextViewHeight(lineCounts.flexureResultsCardTextView)
                }).merge(zIndex++)
            );

            tensionCard_.setFrameFromParentLayout(
                (new placement(p) {
                    height = getTextViewHeight(lineCounts.tensionCardTextView)
                }).merge(zIndex++)
            );

            tensionResultsCard_.setFrameFromParentLayout(
                (new placement(p) {
                    height = getTextViewHeight(lineCounts.tensionResultsCardTextView)
                }).merge(zIndex++)
            );

            compressionCard_.setFrameFromParentLayout(
                (new placement(p) {
                    height = getTextViewHeight(lineCounts.compressionCardTextView)
                }).merge(zIndex++)
            );

            compressionResultsCard_.setFrameFromParentLayout(
                (new placement(p) {
                    height = getTextViewHeight(lineCounts.compressionResultsCardTextView)
                }).merge(zIndex++)
            );


            // The beam card is switched to one column before it is placed.
            beamCard_.setFrameFromParentLayout(
                (new placement (p).applyModifier (
                    beamCardUpdateModifier
                )).merge (zIndex++)
            );

            deflectionCard_.setFrameFromParentLayout(
                (new placement(p) {
                    height = getTextViewHeight(lineCounts.deflectionCardTextView)
                }).merge(zIndex++)
            );

            supportListView_.setFrameFromParentLayout(
                new placement(p).applyModifier(
                    lineCountUpdateModifier
                ).merge(zIndex++)
            );

            // In this layout the load list is placed whatever the inline state was at a wider
            // width.
            loadListView_.setFrameFromParentLayout(
                new placement (p).applyModifier (
                    lineCountUpdateModifier
                ).merge (zIndex++)
            );

            designBeamView_.setFrameFromParentLayout(
                new placement(p).applyModifier(
                    lineCountUpdateModifier
                ).merge(zIndex++)
            );

            combinationsView_.setFrameFromParentLayout(
                (new placement(p) {
                    height = getTextViewHeight(lineCounts.combinationsViewTextView)
                }).merge(zIndex++)
            );

            // Each diagram view is 320 tall when shown, and flowNext skips a hidden one. In this
            // layout deflection comes before slope.
            shearDiagramView_.setFrameFromParentLayout(
                (new placement(p) {
                    height = getDiagramViewHeight(lineCounts.shearDiagramView)
                }).merge(zIndex++)
            );

            tensileForceDiagramView_.setFrameFromParentLayout(
                (new placement(p) {
                    height = getDiagramViewHeight(lineCounts.tensileForceDiagramView)
                }).merge(zIndex++)
            );

            compressiveForceDiagramView_.setFrameFromParentLayout(
                (new placement(p) {
                    height = getDiagramViewHeight(lineCounts.compressiveForceDiagramView)
                }).merge(zIndex++)
            );

            momentDiagramView_ .setFrameFromParentLayout(
                (new placement(p) {
                    height = getDiagramViewHeight(lineCounts.momentDiagramView)
                }).merge(zIndex++)
            );

            deflectionDiagramView_.setFrameFromParentLayout(
                (new placement(p) {
                    height = getDiagramViewHeight(lineCounts.deflectionDiagramView)
                }).merge(zIndex++)
            );

            slopeDiagramView_.setFrameFromParentLayout(
                (new placement(p) {
                    height = getDiagramViewHeight(lineCounts.slopeDiagramView)
                }).merge(zIndex++)
            );

            axialDisplacementDiagramView_.setFrameFromParentLayout(
                (new placement(p) {
                    height = getDiagramViewHeight(lineCounts.axialDisplacementDiagramView)
                }).merge(zIndex++)
            );

            shearStressDiagramView_.setFrameFromParentLayout(
                (new placement(p) {
                    height = getDiagramViewHeight(lineCounts.shearStressDiagramView)
                }).merge(zIndex++)
            );

            topBendingStressDiagramView_.setFrameFromParentLayout(
                (new placement(p) {
                    height = getDiagramViewHeight(lineCounts.topBendingStressDiagramView)
                }).merge(zIndex++)
            );

            bottomBendingStressDiagramView_.setFrameFromParentLayout(
                (new placement(p) {
                    height = getDiagramViewHeight(lineCounts.bottomBendingStressDiagramView)
                }).merge(zIndex++)
            );

            // The notes view is left out while the inline load list is dirty.
            if (!inlineLoadListDirty) {
                maybeNotesView_.setFrameFromParentLayout(
                    (new placement(p).applyModifier(lineCountUpdateModifier)).merge(zIndex++)
                );
            }

            // The two stress plots follow the notes at their natural height.
            bendingStressPlot.setFrameFromParentLayout(new placement(p).applyModifier(lineCountUpdateModifier).merge(zIndex++));
            shearStressPlot.setFrameFromParentLayout(new placement(p).applyModifier(lineCountUpdateModifier).merge(zIndex++));

            // The disclaimer's height is 25 per line of its own measured text.
            disclaimerView_.setFrameFromParentLayout(
                (new placement(p) {
                    height = getTextViewHeight(lines(disclaimerView_))
                }).merge(zIndex++)
            );
            // The content height is the lowest bottom flowNext reached.
            contentSize.height = flowBottom;
            this.contentSize = contentSize;

            // The upgrade prompt is placed after the content size is set, by an explicit frame at
            // (m, m) that is 20 larger than its fitted size, so it adds nothing to the content
            // height.
            if (maybePlacement != null) {
                var size = maybePlacement.sizeToFit();
                size.height += 20;
                size.width += 20;

                maybePlacement.setFrameFromParentLayout(
                    new placement() {
                        frame = new rectangle(new Point(m, m), size),
                        alignment = alignment.leading,
                        fillX = false,
                        fillY = false,
                    }
                );
            }
        }

        void layoutMultiColumnView() {
            var bounds = this.bounds;
            var contentSize = this.contentSize;
            // Three columns of cards per row.
            const uint ndesigncardsPerRow = 3;

            // shelving vars
            var vp = 0.0f;  // vertical padding
            var hp = 17.0f; // horizontal padding
            // Column width: the width plus one gap, split three ways, floored, less one gap.
            // Example: a width of 1200 gives floor(1217 / 3) - 17 = 388, and three columns with
            // two gaps then take 1198.
            var w = Math.Floor ((bounds.width + hp) / ndesigncardsPerRow) - hp ;
            // Views fill their height, keep their own width and align top-leading, positioned by
            // flowNext.
            var p = new placement() {
                fillY = true,
                fillX = false,
                alignment = alignment.top_leading,
                flow = flowNext,
            };
            // One flow across the full width with 17 between views and a column width of w. Each
            // flowed view is w wide, and three fit in a row before the next one wraps.
            beginFlow(0, bounds.width, defaultTopPadding, hp, w);

            // setup content size
            contentSize.height = 0.0f;

            // ensure bounds are always > 0
            void setWidthOrNatural(IPortableView view) {
                // Writes to the shared p, so placements built from p afterwards carry this width
                // (floored at zero) and this view's natural height at that width.
                p.width = (int)Math.Max (w, 0);
                p.height = view.getNaturalSize (p.width).height;
            }

            // The upgrade prompt sits at (vp, vp), which is the corner since vp is 0. It is 20
            // larger than its fitted size and is not part of the flow.
            if (maybePlacement != null) {
                var size = maybePlacement.sizeToFit();
                size.height += 20;
                size.width += 20;

                maybePlacement.setFrameFromParentLayout(
                    new placement() {
                        frame = new rectangle(new Point(vp, vp), size),
                        alignment = alignment.top_leading,
                        fillX = false,
                        fillY = false,
                    }
                );

                maybePlacement.setFrameFromParentLayout(
                    new placement() {
                        frame = new rectangle(new Point(vp, vp), size),
                        max_left_margin = (int)vp,
                        max_top_margin = (int)vp,
                        max_width = (int)w,
                        scale = new Vector3(1.0f, 1.0f, 1.0f),
                        padding_left = (int)vp,
                        padding_right = (int)vp,
                        padding_top = (int)vp,
                        padding_bottom = (int)vp,
                        margin_left = (int)vp,
                        margin_right = (int)vp,
                        margin_top = (int)vp,
                        margin_bottom = (int)vp,
                        offset = new Point(vp, vp),
                        rule = size_rule.FILL_X_KEEP_HEIGHT,
                        display = displays.block,
                        alignment = alignment.top_leading,
                    }
                );
            }

            // The method card starts the grid in the first column.
            designMethodCard_.setFrameFromParentLayout(
                new placement (p).applyModifier (
                    // set width and height immediately
                    setWidthOrNatural
                )
            );

            // The message view follows, and the content height reaches at least its bottom.
            messageView_.setFrameFromParentLayout(
                new placement (p).applyModifier (
                    // update line count
                    lineCountUpdateModifier,
                    // set width and height immediately
                    setWidthOrNatural
                )
            );
            contentSize.height = Math.Max (contentSize.height,
                messageView_.getFrame ().getMaxY ());

            // The annotations view is left out while the inline load list is dirty.
            if (!inlineLoadListDirty) {
                maybeAnnotationsView_.setFrameFromParentLayout(
                    new placement (p).applyModifier (
                        // update line count
                        lineCountUpdateModifier,
                        setWidthOrNatural
                    )
                );
                contentSize.height += vp;
            }

            void floatTool (IPortableView view) {
                // Flows the view at width w and its natural height, grown by its padding outset,
                // then raises the content height to its bottom plus vp.
                view.setFrameFromParentLayout (
                    new placement (p).applyModifier (
                        // update line count
                        lineCountUpdateModifier,
                        // set width and height immediately
                        setWidthOrNatural,
                        // adjust width and height for paddings
                        (v) => view.padding_outset (ref v)
                    )
                );
                contentSize.height = Math.Max (contentSize.height,
                    view.getFrame ().getMaxY () + vp);

            }

            // The order of these calls is the grid's reading order: three to a row after the
            // method card, messages and annotations. Hidden views take no cell.
            floatTool (materialCard_);
            floatTool (maybeNotesView_);

            

            floatTool (crossSectionEditCard_);
            floatTool (designBeamView_);
            floatTool (supportListView_);
            floatTool (beamCard_);

            // The load list joins the grid only while inline, at widths above 1024. Otherwise
            // LayoutSubviews has removed it as a child.
            if (usingInlineLoadList) {
                floatTool (loadListView_);
            }

            floatTool (shearCard_);
            floatTool (shearResultsCard_);
            floatTool (deflectionCard_);
            floatTool (tensionCard_);
            floatTool (tensionResultsCard_);
            floatTool (compressionCard_);
            floatTool (compressionResultsCard_);
            floatTool (flexureCard_);
            floatTool (flexureResultsCard_);
            floatTool (combinationsView_);
            floatTool (geometryCardView_);
            floatTool (bendingStressPlot);

            floatTool (shearStressPlot);
            floatTool(shearDiagramView_);
            floatTool(tensileForceDiagramView_);
            floatTool(compressiveForceDiagramView_);
            floatTool(momentDiagramView_);
            floatTool(slopeDiagramView_);
            floatTool(deflectionDiagramView_);
            floatTool(axialDisplacementDiagramView_);
            floatTool(shearStressDiagramView_);
            floatTool(topBendingStressDiagramView_);
            floatTool(bottomBendingStressDiagramView_);
            floatTool(disclaimerView_);
            // Store the height the floated views reached.
            this.contentSize = contentSize;
        }

        public override void onUpdateViewModel() {
            // A projection just ended (projectPerformed went from true to false), so the inline
            // load list is marked dirty and updated before the base refresh.
            if (this.lastProjectPerformed && !controller_.projectPerformed) {
                this.isReadOnly = false;
                this.lastProjectPerformed = false;
                inlineLoadListDirty = true;
                this.updateInlineLoadList();
                Debug.WriteLine($"projectPerformed {controller_.projectPerformed}");
            }

            // Remember the value for the next call's comparison.
            lastProjectPerformed = controller_.projectPerformed;
            base.onUpdateViewModel();
        }

        public void maybeUpdateMessageView() {
            // Messages are shown when the model wants them and has some. Otherwise a view that
            // showed messages last time is emptied once. Example: two messages with wantsMessages
            // false and hadMessages true clear the view.
            if (controller_.model.wantsMessages &&
                controller_.model.localized_messages.Count > 0
            ) {
                this.messageView_.receiveMessages (
                    controller_.model.localized_messages
                );
                onUpdateViewModel ();
            } else if (this.hadMessages) {
                this.messageView_.receiveMessages (
                    new List<string> ()
                );
                onUpdateViewModel ();
            }

            // Tracks whether messages exist, whether or not they were shown.
            this.hadMessages = controller_.model.localized_messages.Count > 0;
        }

        public void updateInlineLoadList() {
            // Does nothing unless the flag is dirty. The view model is refreshed only when the
            // load list is inline, and the flag is cleared either way.
            if (this.inlineLoadListDirty) {
                if (this.usingInlineLoadList) {
                    // if using inline load lists, then listen to [x] button on each
                    // load list item, and do the update.
                    onUpdateViewModel ();
                }

                if (this.inlineLoadListDirty) {
                    this.inlineLoadListDirty = false;
                }
            }
        }

        /// <summary>
        /// Reacts to a card's props by reference. The beam card refreshes the method card, the load
        /// list updates the inline load list, and any other view is ignored.
        /// </summary>
        public void receiveCardProps((IPortableView View, BeamAnalysisModel Model) a) {
            if (ReferenceEquals(a.View, this.beamCard_)) {
                this.onDesignMethodChange ();
            } else if (ReferenceEquals(a.View, this.loadListView_)) {
                this.updateInlineLoadList();
            }
        }

        /// <summary>
        /// Each diagram view gets its series from the update as a list view, and the results and
        /// deflection cards take the whole update.
        /// </summary>
        public void receiveProps(diagrams_update update) {
            this.shearDiagramView_.receiveProps(update.shear.toListView());
            this.tensileForceDiagramView_.receiveProps(update.axial_tension.toListView());
            this.compressiveForceDiagramView_.receiveProps(update.axial_comp.toListView());
            this.momentDiagramView_.receiveProps(update.moment.toListView());
            this.slopeDiagramView_.receiveProps(update.slope.toListView());
            this.deflectionDiagramView_.receiveProps(update.deflection.toListView());
            this.axialDisplacementDiagramView_.receiveProps(update.deformation.toListView());
            this.shearStressDiagramView_.receiveProps(update.shear_stresses.toListView());
            // Top and bottom bending stress both read the StrongAxis, 0 stress series. They differ
            // in which of the last two slots carries the bending point key and caption.
            this.topBendingStressDiagramView_.receiveProps(
                update.stress("StrongAxis",
                    "0",
                    (captionOverride: null, pointKey: null),
                    (captionOverride: null, pointKey: null),
                    (captionOverride: "Bending Stress (psi)", pointKey: "bending"),
                    (captionOverride: null, pointKey: null)).toListView()
            );
            this.bottomBendingStressDiagramView_.receiveProps (
               update.stress ("StrongAxis",
                   "0",
                   (captionOverride: null, pointKey : null),
                   (captionOverride: null, pointKey : null),
                   (captionOverride: null, pointKey : null),
                   (captionOverride: "Bending Stress (psi)", pointKey : "bending")).toListView ()
           );
            this.shearResultsCard_.receiveProps(update);
            this.flexureResultsCard_.receiveProps(update);
            this.tensionResultsCard_.receiveProps(update);
            this.compressionResultsCard_.receiveProps(update);
            this.deflectionCard_.receiveProps(update);
        }

        public void receiveProps(horizontal_pointer_results? update) {
            // The pointer results become one overlay shared by the ten diagram views.
            var overlay = update.makeOverlayDiagramPointCollection();
            var overlayList = overlay.toListView();

            // A line made with the pointer line's name, used for its key to find the matching line
            // in the overlay's list.
            var ln = DiagramView.plot_line.invent ("pointer_x", DiagramView.plot_line.line_style.Solid, false);

            shearDiagramView_.overlay = overlay;
            tensileForceDiagramView_.overlay = overlay;
            compressiveForceDiagramView_.overlay = overlay;
            momentDiagramView_.overlay = overlay;
            slopeDiagramView_.overlay = overlay;
            deflectionDiagramView_.overlay = overlay;
            axialDisplacementDiagramView_.overlay = overlay;
            shearStressDiagramView_.overlay = overlay;
            topBendingStressDiagramView_.overlay = overlay;
            bottomBendingStressDiagramView_.overlay = overlay;

            // Single requires exactly one line with that id and throws otherwise.
            var ln1 = overlayList.lines.Single((l) => l.lineId == ln.key);

            // The same pointer line is set on the diagrams below.
            this.shearDiagramView_.overlayLn             = ln1;
            this.tensileForceDiagramView_.overlayLn      = ln1;
            this.compressiveForceDiagramView_.overlayLn  = ln1;
            this.momentDiagramView_.overlayLn            = ln1;
            this.slopeDiagramView_.overlayLn             = ln1;
            this.deflectionDiagramView_.overlayLn        = ln1;
            this.axialDisplacementDiagramView_.overlayLn = ln1;
            this.shearStressDiagramView_.overlayLn       = ln1;
            this.topBendingStressDiagramView_.overlayLn  = ln1;

            // The overlay's crossed-limit entry decides, through notifyAtLimit, whether the device
            // taps.
            var overlayMaybe = overlay
                .limits_crossed[overlay.limits_crossed.GetValueOrDefault()];
            var atLimit = overlayMaybe.Maybe();
            this.notifyAtLimit(atLimit);

            // The view model is refreshed before the beam diagram controller is told that the
            // section analysis changed.
            this.onUpdateViewModel();
            this.controller_.beamDiagramController.notifyCrossSectionAnalysisHasChanged();
        }

        /// <summary>
        /// Full results go to three places: the combinations view (with the user's units and
        /// notation), the geometry card (the beam profile), and the plots (max stress plots and
        /// stress ratios, with no limit plots).
        /// </summary>
        public void receiveFullResults(beam_analysis_multi_case_results update) {
            this.combinationsView_.receiveProps(update, controller_.userUnits, controller_.notation);
            this.geometryCardView_.receiveProps(update.full.profile);
            this.receiveProps(update.max_stress_plots_v, null, update.stressRatios);
        }
        
        /// <summary>
        /// The shear stress plot takes the vertical plots, limit plots and stress ratios, and the
        /// bending plot takes the vertical plots alone; then the view model is refreshed.
        /// </summary>
        public void receiveProps(
            max_internal_stress_vertical_plots? v,
            limit_plot_vectors? limitPlots,
            ixsavo.limitchecks.stress_ratios? stress
        )
        {
            this.shearStressPlot.receiveProps(
                new ShearStressPlotView.Props(v, limitPlots, stress)
            );
            this.bendingStressPlot.receiveProps(v);
            this.onUpdateViewModel();
        }


        /// <summary>
        /// Shows the pointer line from the beam diagram controller's overlay on the one listed
        /// diagram whose key equals name, and sets null on the other listed ones. Example: the name
        /// moment puts the line on the moment diagram and null on shear, slope and the rest; an
        /// unknown name clears them all.
        /// </summary>
        public void highlightDiagram(string name) {
            var overlay = this.controller_.beamDiagramController.plot.beam_forces_overlay;
            var overlayList = overlay.toListView();

            var ln = DiagramView.plot_line.invent ("pointer_x", DiagramView.plot_line.line_style.Solid, false);

            shearDiagramView_.overlay = overlay;
            tensileForceDiagramView_.overlay = overlay;
            compressiveForceDiagramView_.overlay = overlay;
            momentDiagramView_.overlay = overlay;
            slopeDiagramView_.overlay = overlay;
            deflectionDiagramView_.overlay = overlay;
            axialDisplacementDiagramView_.overlay = overlay;
            shearStressDiagramView_.overlay = overlay;
            topBendingStressDiagramView_.overlay = overlay;
            bottomBendingStressDiagramView_.overlay = overlay;

            var ln1 = overlayList.lines.Single((l) => l.lineId == ln.key);

            this.shearDiagramView_.overlayLn             = ls (name, "shear", ln1);
            this.tensileForceDiagramView_.overlayLn      = ls (name, "axial_tension", ln1);
            this.compressiveForceDiagramView_.overlayLn  = ls (name, "axial_comp", ln1);
            this.momentDiagramView_.overlayLn            = ls (name, "moment", ln1);
            this.slopeDiagramView_.overlayLn             = ls (name, "slope", ln1);
            this.deflectionDiagramView_.overlayLn        = ls (name, "deflection", ln1);
            this.axialDisplacementDiagramView_.overlayLn = ls (name, "deformation", ln1);
            this.shearStressDiagramView_.overlayLn       = ls (name, "shear_stresses_for_diagram_key", ln1);
            this.topBendingStressDiagramView_.overlayLn  = ls (name, "StrongAxis0bending", ln1);

            this.onUpdateViewModel ();
        }
    }
}
