/*
 * Runs the beam design editor screen: a scrolling design canvas with a menu button on the left, a
 * toggle button on the right, an optional top toolbar, and a right-hand input column. That column
 * holds the tool panel, the results panel or the numpad, in that order of priority. create builds
 * the children and installs callbacks on the controller, so the controller must be set before
 * create runs. style and wireEvents must follow create, because they use the objects create made.
 * LayoutSubviews carves the frame into strips, using the desktop layout when the view has a Parent
 * and the mobile layout otherwise. Showing a panel means making it a child view. Before nativeView
 * exists, a show request only sets flags such as _allowResponsive, which a later style or layout
 * acts on.
 */
namespace ixsavo.view.design.editor
{
    using System;
    using jalrofen.app;
    using jalrofen.core.config;
    using jalrofen.drawing;
    using jalrofen.platform;
    using jalrofen.vectors;
    using jalrofen.view;
    using ixsavo.bll.potential_section;
    using ixsavo.controller.potential_section;
    using ixsavo.controller.shape;
    using ixsavo.limitchecks;
    using ixsavo.model.design_entities;
    using ixsavo.model.limits;
    using ixsavo.model.plots;
    using ixsavo.view.components;
    using ixsavo.view.design.controller;
    using ixsavo.view.design.diagrams;
    using ixsavo.view.design.numpad;
    using ixsavo.view.design.resultspanel;
    using static jalrofen.vectors.Vectors;
    using DesignViewController = ixsavo.view.design.controller.BeamDesignViewController;

    internal partial class DesignView : PortableGroupView
    {
        private user_context _userContext = null;
        private DesignViewTopToolbar _topToolbar = null;
        protected DesignContentScrollView contentScrollView;
        private APortableView transparentOverlay;
        /// <summary>
        /// Numpad that the input focus controller drives; create adds it as a child only when
        /// _enableSelfNumpad is set.
        /// </summary>
        private HookableNumpadView numpad = null;
        /// <summary>
        /// Created in create, set to null by onDesignReset, and rebuilt on demand by
        /// displayRightPanel.
        /// </summary>
        private ToolPanel maybeToolPanel = null;
        /// <summary>
        /// Stays null until the first results request; displayResultsPanel or
        /// displayResultsActivity creates it.
        /// </summary>
        private ResultsPanel maybeResultsPanel = null;
        private LabelButtonUIViewEx leftButton;
        private LabelButtonUIViewEx rightButton;
        private ErrorAlert errorAlert;
        private ShakeController shakeController;
        private BeamDesignViewController _controller;
        /// <summary>
        /// Records that a layout was requested before the native view existed; style honours the
        /// request and then clears the flag.
        /// </summary>
        private bool _allowResponsive;
        /// <summary>
        /// Backing value for the right button's toggle; the displayingRightPanel property has no
        /// getter, so callers read this field.
        /// </summary>
        private bool _displayingRightPanel;
        private bool _displayingResultsPanel;
        private bool _rightPanelAvailable;
        private bool _enableTopToolbar;
        private bool _enableSelfNumpad;
        private bool _isFrameBeam;
        private bool _isEmbeddedFrameBeam;
        private bool _exportEnabled;
        private double _defaultTopPadding;

        public user_context userContext
        {
            get => this._userContext;
            set
            {
                this._userContext = value;
            }
        }

        public DesignViewTopToolbar topToolbar
        {
            set
            {
                this._topToolbar = value;
            }
        }

        public BeamDesignViewController controller
        {
            get => this._controller;
            set
            {
                this._controller = value;
            }
        }

        protected bool allowResponsive
        {
            set
            {
                this._allowResponsive = value;
            }
        }

        /// <summary>
        /// True once a native view is attached. Much of this class uses it to choose between
        /// changing child views now and deferring through flags.
        /// </summary>
        private bool phoneInit =>
            this.nativeView != null;

        /// <summary>
        /// Stores the flag and then opens or closes the tool panel, so setting it always has a
        /// visible effect.
        /// </summary>
        private bool displayingRightPanel
        {
            set
            {
                this._displayingRightPanel = value;
                if (value)
                {
                    this.displayRightPanel();
                }
                else
                {
                    this.closeRightPanel();
                }
            }
        }

        /// <summary>
        /// Unlike displayingRightPanel, this setter stores no flag itself; displayResultsPanel sets
        /// _displayingResultsPanel only when there is no native view yet.
        /// </summary>
        private bool displayingResultsPanel
        {
            set
            {
                if (value)
                {
                    this.displayResultsPanel();
                }
                else
                {
                    this.closeResultsPanel();
                }
            }
        }

        /// <summary>
        /// Enabling attaches the right button to this view's own Parent, and only when that Parent
        /// exists; disabling detaches it from whatever view holds it.
        /// </summary>
        private bool rightPanelAvailable
        {
            set
            {
                if (value)
                {
                    if (this.Parent != null)
                    {
                        this.rightButton.Parent = this.Parent;
                    }

                    this.rightButton.DisabledBackground = this.theme.borders(border_regions.right);
                    this.rightButton.style();
                }
                else
                {
                    this.rightButton.Parent = null;
                }
            }
        }

        /// <summary>
        /// Dereferences _topToolbar, so it may only be set once a toolbar exists; create sets it to
        /// true only after a toolbar has been assigned or built.
        /// </summary>
        protected bool enableTopToolbar
        {
            set
            {
                this._enableTopToolbar = value;
                if (value)
                {
                    this._topToolbar.Parent = this;
                }
                else
                {
                    this._topToolbar.Parent = null;
                }
                this.setNeedsLayout();
            }
        }

        protected theme theme =>
            theme.active_theme;

        /// <summary>
        /// button_theme and mobile_button_theme both resolve to active_theme.lt_button, so code
        /// that branches between them gets the same theme either way.
        /// </summary>
        private theme button_theme => theme.active_theme.lt_button;

        private theme mobile_button_theme => theme.active_theme.lt_button;

        private theme mobile_theme => theme.active_theme;

        private theme_palette colors => this.theme.colors;

        protected bool enableSelfNumpad
        {
            set
            {
                this._enableSelfNumpad = value;
            }
        }

        public bool isFrameBeam
        {
            set
            {
                this._isFrameBeam = value;
            }
        }

        protected bool isEmbeddedFrameBeam
        {
            set
            {
                this._isEmbeddedFrameBeam = value;
            }
        }

        /// <summary>
        /// Forwards to the toolbar only if one exists; create copies the stored value onto a
        /// toolbar that is made later.
        /// </summary>
        public bool exportEnabled
        {
            set
            {
                this._exportEnabled = value;
                if (this._topToolbar != null)
                {
                    this._topToolbar.exportEnabled = value;
                }
            }
        }

        /// <summary>
        /// Writes through to contentScrollView, so it can only be set after create has built that
        /// view.
        /// </summary>
        protected double defaultTopPadding
        {
            set
            {
                this._defaultTopPadding = value;
                this.contentScrollView.defaultTopPadding = value;
            }
        }

        /// <summary>
        /// Builds every child view and links it to the controller; nothing is styled or wired here.
        /// </summary>
        public override void create()
        {
            this.shakeController = new ShakeController(this);
            // The scroll view takes the controller now, which is one reason _controller must be
            // assigned before create.
            this.contentScrollView = new DesignContentScrollView { controller = this._controller };
            this.rightButton = new LabelButtonUIViewEx()
            {
                columnWidth = 55,
                buttonShape = jalrofen.view.buttonshape.option,
                borders = new jalrofen.core.config.border(jalrofen.core.config.border_regions.left)
            };
            // The tool panel's close action goes through onRightPanelCloseClicked, so the right
            // panel's flag stays in step with the panel.
            this.maybeToolPanel = new ToolPanel() { userContext = this._userContext, designViewController = this._controller, closeToolPanel = () => this.onRightPanelCloseClicked(null) };
            this.maybeToolPanel.createIfNeeded();

            this.transparentOverlay = new APortableView();
            this.numpad = new HookableNumpadView()
            {
                columnWidth = 200
            };

            // Goes through the topToolbar setter; the block below also handles a toolbar assigned
            // from outside before create.
            if (this._enableTopToolbar)
            {
                this.topToolbar = new DesignViewTopToolbar()
                {
                    exportEnabled = this._exportEnabled
                };
            }

            if (this._topToolbar != null)
            {
                this._topToolbar.controller = this._controller;
                this._topToolbar.exportEnabled = this._exportEnabled;
                // The toolbar's settings button opens the right panel first and then switches it
                // to the settings page.
                this._topToolbar.onSettingsClicked = () => { this.displayingRightPanel = true; this.maybeToolPanel.displaySettingsPanel(); };
                // Attaches the toolbar as a child view and requests a layout.
                this.enableTopToolbar = true;
            }

            this.errorAlert = new ErrorAlert("Any unsaved changes will be lost or overwritten, are you sure this is what you want to do?");

            // Any descendant losing focus triggers onClearPortableFocus, which clears interaction
            // on the other views.
            this.DescendantDidResign += this.onClearPortableFocus;

            // Runs closeResultsPanel at a point where no results panel has been created yet.
            this.displayingResultsPanel = false;

            this.addSubview(this.contentScrollView);
            if (this._enableSelfNumpad)
            {
                this.addSubview(this.numpad);
            }

            this._controller.relayoutScrollView = () => this.contentScrollView.setNeedsLayout();
            this._controller.refreshAnnotationViews = () => this.contentScrollView.invalidate();
            // Attaches the results panel first, then loads the named page into it.
            this._controller.displayResultsPage = (name) => { this.displayingResultsPanel = true; this.onResultsActivityRequested(name); };
            // Returns false when the right panel is closed, so the controller can tell whether the
            // material picker was actually shown.
            this._controller.displayMaterialSelectPanel = () => { if (!this._displayingRightPanel) return false; this.maybeToolPanel.displayMaterialSelectPanel(); return true; };
            // Does nothing if no results panel has been created yet.
            this._controller.closeResultsPage = () => { if (this.maybeResultsPanel != null) this.displayingResultsPanel = false; };
            this._controller.onRevisionStateChanged = () => this._topToolbar?.onRevisionStateUpdated();

            // number entry: the numpad edits the focused label; focus changes clear the others and scroll the label into view
            var focus = this._controller.inputFocusController;
            focus.numpad = this.numpad;
            focus.requestViewsToClearInteraction = this.requestViewsToClearInteraction;
            focus.scrollFrameIntoView = this.scrollFrameIntoView;
            focus.updateNumpadLayout = this.handleNumpadLayoutRequest;
            // Units and notation are read from the controller each time they are needed, so later
            // changes to them are picked up.
            focus.onGetUnits = () => this._controller.userUnits;
            focus.onGetNotation = () => this._controller.notation;
        }

        /// <summary>
        /// Applies colours and builds the two side buttons. It must run after create, since it
        /// styles objects create made.
        /// </summary>
        public override void style()
        {
            if (this.Parent != null)
            {
                this.Background = this.button_theme.borders(border_regions.bottom_right);
            }
            else
            {
                this.Background = this.mobile_button_theme.borders(border_regions.bottom_right);
            }

            var btn_theme = this._isFrameBeam ? this.theme.lt_button : this.button_theme;
            // createLeftButton, called below, builds a new leftButton and replaces this instance.
            this.leftButton = new LabelButtonUIViewEx()
            {
                columnWidth = 55,
                buttonShape = jalrofen.view.buttonshape.option,
                caption = "",
                captionColor = btn_theme.borders(jalrofen.core.config.border_regions.right).foreground,
                iconColor = colors.white,
                icon = jalrofen.controls2.symbols.fa.bars,
                borders = new jalrofen.core.config.border(jalrofen.core.config.border_regions.right),
                Background = this.theme.borders(jalrofen.core.config.border_regions.left)
            };

            // These settings apply to the button built in create; createRightButton, called below,
            // then replaces it with a new instance.
            this.rightButton.buttonShape = jalrofen.view.buttonshape.option;
            this.rightButton.columnWidth = 55;
            this.rightButton.caption = "";
            this.rightButton.captionColor = btn_theme.borders(jalrofen.core.config.border_regions.center).foreground;
            this.rightButton.iconColor = colors.white;
            this.rightButton.icon = jalrofen.controls2.symbols.fa.sliders;
            this.rightButton.borders = new jalrofen.core.config.border(jalrofen.core.config.border_regions.left);
            this.rightButton.Background = this.theme.borders(border_regions.right);
            this.rightButton.DisabledBackground = this.mobile_theme.borders(border_regions.right).background;

            this.contentScrollView.style();
            this.shakeController.style();
            this.maybeToolPanel.style();

            // Dims the area behind it at 65% opacity.
            this.transparentOverlay.Background = theme.active_theme.palette.darkSlateGray.withAlpha(0.65);

            this.numpad.style();
            if (this._topToolbar != null)
            {
                this._topToolbar.style();
            }

            this.errorAlert.wireEvents();
            this.createLeftButton();
            this.createRightButton();
            // createLeftButton and createRightButton both set allowResponsive, so this branch
            // always runs here: it requests a layout once a native view exists, or keeps the flag
            // set until then.
            if (this._allowResponsive)
            {
                this.handleNumpadLayoutRequest();
                this._allowResponsive = false;
            }
        }

        /// <summary>
        /// The side buttons are wired where they are built, in createLeftButton and
        /// createRightButton, not here.
        /// </summary>
        public override void wireEvents()
        {
            this.contentScrollView.wireEvents();

            this.shakeController.wireEvents();
            if (this.maybeToolPanel != null)
            {
                this.maybeToolPanel.wireEvents();
            }

            this.numpad.wireEvents();
            if (this._topToolbar != null)
            {
                this._topToolbar.wireEvents();
            }
        }

        public override void unwireEvents()
        {
            this.contentScrollView.unwireEvents();
            this.numpad.unwireEvents();
            this.shakeController.unwireEvents();
            if (this.maybeToolPanel != null)
            {
                this.maybeToolPanel.unwireEvents();
            }
        }

        /// <summary>
        /// A view with a Parent gets the desktop column layout; a view without one gets the mobile
        /// layout.
        /// </summary>
        public override void LayoutSubviews()
        {
            base.LayoutSubviews();

            if (this.Parent != null)
            {
                this.layoutDesktopView(this.Frame);
            } else
            {
                this.layoutMobileView(this.Frame);
            }
        }

        /// <summary>
        /// Cuts the frame from the left (toolbar, then menu button) and from the right (toggle
        /// button, then input column). Whatever is left goes to the canvas and the overlay.
        /// </summary>
        private void layoutDesktopView(rectangle _frame)
        {
            rectangle frame = _frame;
            rectangle toolbarFrame = rectangle.Empty;
            int toolbarHeight = 0;
            rectangle numpadFrame = rectangle.Empty;

            if (this._topToolbar != null)
            {
                toolbarFrame = frame.cutLeft(out frame, this._topToolbar.columnWidth);
                this._topToolbar.Frame = toolbarFrame;
            }

            rectangle leftToolFrame = frame.cutLeft(out frame, this.leftButton.columnWidth);
            this.leftButton.Frame = leftToolFrame;

            rectangle rightToolFrame = frame.cutRight(out frame, this.rightButton.columnWidth);
            this.rightButton.Frame = rightToolFrame;

            // Width breakpoints for the input column: a remaining width of 1800 gives 200, 2200
            // gives 330, and 3000 gives 380.
            int availableWidth = (int)frame.width;

            int calculatedInputColumnWidth = 0;
            if (availableWidth <= 2000)
            {
                calculatedInputColumnWidth = 200;
            }
            else if (availableWidth <= 2500)
            {
                calculatedInputColumnWidth = 330;
            }
            else
            {
                calculatedInputColumnWidth = 380;
            }

            // The column is cut even when nothing is shown in it, so the canvas width does not
            // depend on which panel is open.
            rectangle inputColumnFrame = frame.cutRight(out frame, calculatedInputColumnWidth);

            if (this._enableSelfNumpad)
            {
                this.numpad.columnWidth = inputColumnFrame.width;
            }

            rectangle maybeResultsFrame = rectangle.Empty;
            // Only one occupant gets the column: the results panel if attached, else the tool
            // panel, else the numpad.
            if (this.maybeResultsPanel?.Parent != null)
            {
                maybeResultsFrame = inputColumnFrame;
                this.maybeResultsPanel.Frame = maybeResultsFrame;
            } else if (this.maybeToolPanel?.Parent != null)
            {
                this.maybeToolPanel.Frame = inputColumnFrame;
            }
            else if (this._enableSelfNumpad)
            {
                // When the numpad is not attached, the column is given to the results panel
                // instead.
                if (this.numpad.Parent == null)
                {
                    numpadFrame = rectangle.Empty;
                    maybeResultsFrame = inputColumnFrame;
                    this.maybeResultsPanel.Frame = maybeResultsFrame;
                }
                else
                {
                    numpadFrame = inputColumnFrame;
                    this.numpad.Frame = numpadFrame;
                }
            }

            if (this.maybeResultsPanel?.Parent != null)
            {
                // Vertical adjustments are made relative to the TopToolbar height
                // especially when intending to honor the TopToolbar on the left side
                // of this panel. If no vertical adjustments are indeed desired, the
                // top must be MANUALLY reset to 0.  There is no need to modify the
                // size of the section view as those values fetched at draw-time.
                if (toolbarHeight != 0)
                {
                    this.maybeResultsPanel.Frame = this.maybeResultsPanel.Frame.offsetBy(jalrofen.vectors.Vectors.vectorize(0, toolbarHeight));
                }

                this.maybeResultsPanel.BringToFront();
            }
            else if (this.maybeToolPanel?.Parent != null)
            {
                this.maybeToolPanel.BringToFront();

                if (toolbarHeight != 0)
                {
                    this.numpad.Frame = this.numpad.Frame.offsetBy(jalrofen.vectors.Vectors.vectorize(0, toolbarHeight));
                    this.maybeToolPanel.Frame = this.maybeToolPanel.Frame.offsetBy(jalrofen.vectors.Vectors.vectorize(0, toolbarHeight));
                }
            }
            else
            {
                // With no panel attached, a detached numpad gives way to a 250-wide strip for an
                // existing results panel, cut from the canvas side.
                if (this.numpad.Parent == null && this.maybeResultsPanel != null)
                {
                    // if there's no ResultsPanel, then ToolPanel will not be present, once more
                    // the presence of a ResultsPanel becomes optional so scrap the ToolPanel
                    //  HistoryTable altogether.
                    numpadFrame = frame.cutRight(out frame, 250);
                    maybeResultsFrame = numpadFrame;
                    this.maybeResultsPanel.Frame = maybeResultsFrame;
                    this.maybeResultsPanel.BringToFront();
                }
                else
                {
                    // The numpad keeps its frame only in numpad mode; otherwise it collapses to an
                    // empty frame.
                    numpadFrame = this._controller.inputFocusController.isNumpadMode ? this.numpad.Frame : rectangle.Empty;
                    this.numpad.Frame = numpadFrame;
                }
            }

            this.transparentOverlay.Frame = frame;
            this.contentScrollView.Frame = frame;
            // The canvas is raised above the overlay; then the numpad, if attached, is raised
            // above the canvas.
            this.contentScrollView.BringToFront();

            if (this.numpad.Parent != null)
            {
                this.numpad.BringToFront();
            }
        }

        /// <summary>
        /// Mobile variant: the toolbar takes a strip across the top of its rowHeight, and that
        /// height is recorded for the vertical shifts below.
        /// </summary>
        private void layoutMobileView(rectangle _frame)
        {
            rectangle frame = _frame;
            rectangle toolbarFrame;
            int toolbarHeight = 0;

            if (this._topToolbar != null)
            {
                toolbarFrame = frame.cutTop(out frame, this._topToolbar.rowHeight);
                toolbarHeight = (int)toolbarFrame.height;
                this._topToolbar.Frame = toolbarFrame;
            }

            rectangle leftToolFrame = frame.cutLeft(out frame, this.leftButton.columnWidth);
            this.leftButton.Frame = leftToolFrame;

            rectangle rightToolFrame = frame.cutRight(out frame, this.rightButton.columnWidth);
            this.rightButton.Frame = rightToolFrame;

            // The input column is capped at 350. With only 300 remaining it takes all 300, leaving
            // the canvas a zero width.
            var calculatedInputColumnWidth = Math.Min(frame.width, 350);

            rectangle inputColumnFrame = frame.cutRight(out frame, calculatedInputColumnWidth);

            if (this._enableSelfNumpad)
            {
                this.numpad.columnWidth = inputColumnFrame.width;
            }

            rectangle maybeResultsFrame = rectangle.Empty;
            if (this.maybeResultsPanel?.Parent != null)
            {
                maybeResultsFrame = inputColumnFrame;
                this.maybeResultsPanel.Frame = maybeResultsFrame;
            } else if (this.maybeToolPanel?.Parent != null) {
                this.maybeToolPanel.Frame = inputColumnFrame;
            }
            else if (this._enableSelfNumpad)
            {
                if (this.numpad.Parent == null)
                {
                    // A detached numpad gives a 200-high strip at the bottom to the results panel.
                    rectangle numpadFrame = frame.cutBottom(out frame, 200);
                    maybeResultsFrame = numpadFrame;
                    this.maybeResultsPanel.Frame = maybeResultsFrame;
                }
                else
                {
                    // The numpad's height here equals the column width, for example 350, and it is
                    // cut from the bottom of the canvas area.
                    rectangle numpadFrame = frame.cutBottom(out frame, calculatedInputColumnWidth);
                    this.numpad.Frame = numpadFrame;
                }
            }

            if (this.maybeResultsPanel?.Parent != null)
            {
                // Vertical adjustments are made relative to the TopToolbar height
                // especially when intending to honor the TopToolbar on the left side
                // of this panel. If no vertical adjustments are indeed desired, the
                // top must be MANUALLY reset to 0.  There is no need to modify the
                // size of the section view as those values fetched at draw-time.
                if (toolbarHeight != 0 && inputColumnFrame.y < toolbarHeight)
                {
                    this.maybeResultsPanel.Frame = this.maybeResultsPanel.Frame.offsetBy(jalrofen.vectors.Vectors.vectorize(0, toolbarHeight));
                }

                this.maybeResultsPanel.BringToFront();
            } else if (this.maybeToolPanel?.Parent != null)
            {
                this.maybeToolPanel.BringToFront();

                if (toolbarHeight != 0 && inputColumnFrame.y < toolbarHeight)
                {
                    this.numpad.Frame = this.numpad.Frame.offsetBy(jalrofen.vectors.Vectors.vectorize(0, toolbarHeight));
                    this.maybeToolPanel.Frame = this.maybeToolPanel.Frame.offsetBy(jalrofen.vectors.Vectors.vectorize(0, toolbarHeight));
                }
            }
            else
            {
                if (this.numpad.Parent == null && this.maybeResultsPanel != null)
                {
                    // if there's no ResultsPanel, then ToolPanel will not be present, once more
                    // the presence of a ResultsPanel becomes optional so scrap the ToolPanel
                    //  HistoryTable altogether.
                    rectangle numpadFrame = frame.cutBottom(out frame, 350);
                    maybeResultsFrame = numpadFrame;
                    this.maybeResultsPanel.Frame = maybeResultsFrame;
                    this.maybeResultsPanel.BringToFront();
                }
                else
                {
                    rectangle numpadFrame = this._controller.inputFocusController.isNumpadMode ? this.numpad.Frame : rectangle.Empty;
                    this.numpad.Frame = numpadFrame;
                }
            }

            this.transparentOverlay.Frame = frame;
            this.contentScrollView.Frame = frame;
            this.contentScrollView.BringToFront();

            if (this.numpad.Parent != null)
            {
                this.numpad.BringToFront();
            }
        }

        public void shake()
        {
            this.shakeController.shake();
        }

        /// <summary>
        /// Builds the visible region of the canvas: it moves the left edge past the toolbar and
        /// menu button and removes the right-hand numpad or results width (or else the toggle
        /// button). It then scrolls only if targetFrame is not inside that region inset by 50 and
        /// 100.
        /// </summary>
        private void scrollFrameIntoView(rectangle targetFrame)
        {
            rectangle fullViewFrame = this.Frame; // the frame is relative to the content view centerframe, so we need to remove the margin from the bounds to our parent

            if (this._topToolbar != null && this._topToolbar.Parent != null)
            {
                fullViewFrame.origin.X += this._topToolbar.Frame.width;
            }

            Vector offset = Vectors.zero;

            if (this.leftButton.Parent != null)
            {
                // we don't do anything when shifting the device view to the right,
                // because this breaks the layout :/, which might be because this is a
                // coordinate offset into a clipping bounds that maybe isn't calculated
                // yet
                fullViewFrame.origin.X += this.leftButton.Frame.width;
            }

            // WONTFIX: this only tests numpad taking up the rightmost part of the
            // screen, which is the whole paradigm at this point, but there other sneaky
            // things like the HistoryTable is still being drawn even when the
            // ToolPanel is present
            IPortableView rightwardView = this.numpad.Parent != null ? this.numpad : this.maybeResultsPanel;

            if (rightwardView != null)
            {
                fullViewFrame.width -= rightwardView.columnWidth;
            }
            else if (this.rightButton.Parent != null)
            {
                fullViewFrame.width -= this.rightButton.Frame.width;
            }

            rectangle viewport = fullViewFrame.inset(50, 100);

            if (!viewport.contains(targetFrame))
            {
                // Scrolling only moves forward from the current offset. For example, with offset
                // (0,0), a viewport origin of (175,100) and a target at (400,700), X becomes 225
                // (capped at the toolbar width, say 70, when a toolbar exists) and Y becomes 600.
                offset = this.contentScrollView.contentOffset;

                if (this._topToolbar != null)
                {
                    offset.X = Math.Min(Math.Max(offset.X, targetFrame.origin.X - viewport.origin.X), this._topToolbar.Frame.width);
                }
                else
                {
                    offset.X = Math.Max(offset.X, targetFrame.origin.X - viewport.origin.X);
                }

                offset.Y = Math.Max(offset.Y, targetFrame.origin.Y - viewport.origin.Y);
            }

            // If the target is already visible, offset stays zero and nothing scrolls.
            if (!offset.isZero)
            {
                this.delayedScrollToPosition(offset);
            }
        }

        /// <summary>
        /// Waits 0.05 seconds so the move happens after the current layout pass, then scrolls with
        /// animation.
        /// </summary>
        private void delayedScrollToPosition(jalrofen.vectors.Vector offset)
        {
            this.setTimeout(0.05, () => this.contentScrollView.setContentOffset(offset, true));
        }

        /// <summary>
        /// Scrolling comes back on after the next update event. Clearing interaction is delayed
        /// 0.01 seconds and skips sender; a null sender (as onResetUpdated passes) clears every
        /// view.
        /// </summary>
        public override void onClearPortableFocus(FocusableView sender)
        {
            this.once(events.updated, () => this.contentScrollView.Scrollable = true);
            this.setTimeout(0.01, () => this.requestViewsToClearInteraction(sender));
        }

        /// <summary>
        /// Lays out now if the native view exists; otherwise it leaves _allowResponsive set for
        /// style to act on.
        /// </summary>
        private void handleNumpadLayoutRequest()
        {
            if (this.phoneInit)
            {
                this.setNeedsLayout();
            }
            else
            {
                this._allowResponsive = true;
            }
        }

        private void requestViewsToClearInteraction(FocusableView excludedView)
        {
            this.contentScrollView.requestClearViewAndSubviewsOfInteraction((view) => view != excludedView);
        }

        /// <summary>
        /// Rebuilds the tool panel if a design reset dropped it; styling and wiring happen here
        /// only when a native view exists, because style and wireEvents have already run by then.
        /// </summary>
        private void displayRightPanel()
        {
            if (this.maybeToolPanel == null)
            {
                this.maybeToolPanel = new ToolPanel() { userContext = this._userContext, designViewController = this._controller, closeToolPanel = () => this.onRightPanelCloseClicked(null) };
                this.maybeToolPanel.createIfNeeded();
                if (this.phoneInit)
                {
                    this.maybeToolPanel.style();
                    this.maybeToolPanel.wireEvents();
                }
            }

            if (this.phoneInit)
            {
                this.maybeToolPanel.Parent = this;
                this.BringSubviewToFront(this.maybeToolPanel);
            }
            else
            {
                this._allowResponsive = true;
            }
        }

        /// <summary>
        /// Detaches the panel when a native view exists; before that, only the flag is reset.
        /// </summary>
        private void closeRightPanel()
        {
            if (this.phoneInit)
            {
                this.maybeToolPanel.Parent = null;
            }
            else
            {
                this._displayingRightPanel = false;
            }
        }

        /// <summary>
        /// Same lazy creation as displayRightPanel; the results panel closes itself through
        /// displayingResultsPanel = false.
        /// </summary>
        private void displayResultsPanel()
        {
            if (this.maybeResultsPanel == null)
            {
                this.maybeResultsPanel = new ResultsPanel() { controller = this._controller, onResultsPanelClosed = () => this.displayingResultsPanel = false };
                this.maybeResultsPanel.createIfNeeded();

                if (this.phoneInit)
                {
                    this.maybeResultsPanel.style();
                    this.maybeResultsPanel.wireEvents();
                }
            }

            if (this.phoneInit)
            {
                this.maybeResultsPanel.Parent = this;
                this.BringSubviewToFront(this.maybeResultsPanel);
            }
            else
            {
                this._displayingResultsPanel = true;
            }
        }

        private void closeResultsPanel()
        {
            if (this.phoneInit)
            {
                this.maybeResultsPanel.Parent = null;
            }
            else
            {
                this._rightPanelAvailable = false;
            }
        }

        /// <summary>
        /// Creates the panel if needed but does not attach it. The controller's displayResultsPage
        /// callback runs displayResultsPanel first, so the page is loaded into an attached panel.
        /// </summary>
        private void displayResultsActivity(string resultsPageName)
        {
            if (this.maybeResultsPanel == null)
            {
                this.maybeResultsPanel = new ResultsPanel() { controller = this._controller, onResultsPanelClosed = () => this.displayingResultsPanel = false };
                this.maybeResultsPanel.createIfNeeded();
                
                if (this.phoneInit)
                {
                    this.maybeResultsPanel.style();
                    this.maybeResultsPanel.wireEvents();
                }
            }

            this.maybeResultsPanel.displayResultsActivity(resultsPageName);
        }

        /// <summary>
        /// Defaults: own numpad on, frame beam on, export on, no top toolbar and no panels open.
        /// </summary>
        public DesignView()
        {
            this._enableTopToolbar = false;
            this._enableSelfNumpad = true;
            this._displayingRightPanel = false;
            this._displayingResultsPanel = false;
            this._rightPanelAvailable = false;
            this._isFrameBeam = true;
            this._isEmbeddedFrameBeam = false;
            this._exportEnabled = true;
            this._defaultTopPadding = 0;
        }

        /// <summary>
        /// Wires and restyles the view for mobile, repeating the side-button styling from style. It
        /// dereferences _topToolbar, so a toolbar must exist.
        /// </summary>
        private void applyMobileStyle()
        {
            this.wireEvents();
            this.contentScrollView.style();
            this.maybeToolPanel.wireEvents();
            this.numpad.wireEvents();
            this._topToolbar.wireEvents();
            this.maybeToolPanel.style();
            this.Background = this.mobile_button_theme.borders(border_regions.bottom_right);
            this.leftButton.buttonShape = jalrofen.view.buttonshape.option;
            this.leftButton.columnWidth = 55;
            this.leftButton.caption = "";
            this.leftButton.captionColor = this.button_theme.borders(jalrofen.core.config.border_regions.right).foreground;
            this.leftButton.iconColor = colors.white;
            this.leftButton.icon = jalrofen.controls2.symbols.fa.bars;
            this.leftButton.borders = new jalrofen.core.config.border(jalrofen.core.config.border_regions.right);
            this.leftButton.Background = theme.active_theme.borders(border_regions.left);
            this.rightButton.buttonShape = jalrofen.view.buttonshape.option;
            this.rightButton.columnWidth = 55;
            this.rightButton.caption = "";
            this.rightButton.captionColor = this.button_theme.borders(jalrofen.core.config.border_regions.right).foreground;
            this.rightButton.iconColor = colors.white;
            this.rightButton.icon = jalrofen.controls2.symbols.fa.sliders;
            this.rightButton.borders = new jalrofen.core.config.border(jalrofen.core.config.border_regions.left);
            this.rightButton.Background = theme.active_theme.borders(border_regions.right);
            this.rightButton.DisabledBackground = this.mobile_theme.borders(border_regions.right).background;
            // Moves the view up 70 once; clearing _isFrameBeam stops later calls from moving it
            // again.
            if (this._isFrameBeam)
            {
                this.Frame = this.Frame.offsetBy(vectorize(0, -70));
                this._isFrameBeam = false;
            }

            this.SubviewOcclusionEnabled = false;
            this.SubviewOcclusionEnabled = false;
            this.setNeedsLayout();
        }

        private void onLayoutInvalidated(object sender)
        {
            this.setNeedsLayout();
        }

        /// <summary>
        /// Dropping the panels makes the next show rebuild them against the reset design. Focus is
        /// cleared after the next update event, and the view moves up 70.
        /// </summary>
        private void onDesignReset(object sender)
        {
            this.maybeToolPanel = null;
            this.maybeResultsPanel = null;
            this._allowResponsive = true;
            this.once(DesignView.events.updated, this.onResetUpdated);
            this.Frame = this.Frame.offsetBy(vectorize(0, -70));
        }

        private void onResetUpdated(object sender)
        {
            this.onClearPortableFocus(null);
        }

        /// <summary>
        /// Sets the vertical position to exactly -70, keeping x and size; it does not add to the
        /// current offset.
        /// </summary>
        private void restoreTopOffset(object sender)
        {
            this.Frame = new rectangle(new point(this.Frame.origin.X, -70), this.Frame.GetSize());
        }

        /// <summary>
        /// A null result is ignored. Stress ratios are copied only when present, and only their
        /// Max, while plots, plot vectors and validity are always overwritten. It expects
        /// maybeResultsPanel to have been created.
        /// </summary>
        private void onAnalysisResult((max_internal_stress_vertical_plots? plots, limit_plot_vectors? limit_plot_vectors, stress_ratios? stress_ratios)? result)
        {
            if (result == null)
            {
                return;
            }

            var info = result.Value;

            if (info.stress_ratios != null)
            {
                var _stress_ratios = info.stress_ratios.Value;
                this.maybeResultsPanel.analysisInfo.stress_analysis.stress_ratios = _stress_ratios.Max;
            }

            this.maybeResultsPanel.analysisInfo.plot_vectors = info.limit_plot_vectors;
            this.maybeResultsPanel.analysisInfo.stress_analysis.internal_stresses = info.plots;
            this.maybeResultsPanel.is_valid = (this._controller as DesignViewController).model.valid;
        }

        private void onToolbarShown()
        {
            this.Frame = this.Frame.offsetBy(vectorize(0, 70));
            this._enableTopToolbar = true;
        }

        /// <summary>
        /// The 70-unit shift is immediately overridden by restoreTopOffset, which sets the vertical
        /// position to -70 outright.
        /// </summary>
        private void onToolbarHidden()
        {
            this.Frame = this.Frame.offsetBy(vectorize(0, 70));
            this.restoreTopOffset(null);
            this._enableTopToolbar = false;
        }

        /// <summary>
        /// Before a native view exists, it also flags a pending layout so the panel is placed once
        /// one appears.
        /// </summary>
        private void onResultsActivityRequested(string resultsPageName)
        {
            this.displayResultsActivity(resultsPageName);
            if (!this.phoneInit)
            {
                this._allowResponsive = true;
            }
        }

        /// <summary>
        /// On the first paint after the native view exists, moves the view up 70 once; clearing
        /// _enableSelfNumpad prevents a repeat, which also switches the numpad off for later
        /// layouts.
        /// </summary>
        private void paintWithInitialOffset(IGraphics g)
        {
            base.paint(g);
            if (this.phoneInit && this._enableSelfNumpad)
            {
                this.Frame = this.Frame.offsetBy(vectorize(0, -70));
                this._enableSelfNumpad = false;
            }
        }

        /// <summary>
        /// Replaces any existing leftButton. With export enabled, the button is added only after
        /// the next parent change; otherwise it is added at once. Clicking it opens the right
        /// panel.
        /// </summary>
        private void createLeftButton()
        {
            this.allowResponsive = true;
            this.Background = this.button_theme.borders(border_regions.bottom_right);
            this.leftButton = new LabelButtonUIViewEx()
            {
                columnWidth = 55,
                buttonShape = jalrofen.view.buttonshape.option,
                caption = "",
                captionColor = this.button_theme.borders(jalrofen.core.config.border_regions.right).foreground,
                iconColor = this.theme.palette.white,
                icon = jalrofen.controls2.symbols.fa.bars,
                borders = new jalrofen.core.config.border(jalrofen.core.config.border_regions.right),
                Background = theme.active_theme.borders(border_regions.left)
            };

            this.leftButton.wireEvents();

            if (this._exportEnabled)
            {
                this.once(DesignView.events.parent_changed, (args) => this.addLeftButton());
            }
            else
            {
                this.addLeftButton();
            }

            this.leftButton.onClick += this.onRightPanelOpenClicked;
        }

        private void addLeftButton()
        {
            this.addSubview(this.leftButton);
        }

        /// <summary>
        /// Replaces the rightButton built in create. Its click toggles the right panel based on the
        /// stored _displayingRightPanel flag.
        /// </summary>
        private void createRightButton()
        {
            this.allowResponsive = true;
            var rightOption = new LabelButtonUIViewEx()
            {
                columnWidth = 55,
                buttonShape = jalrofen.view.buttonshape.option,
                caption = "",
                captionColor = this.button_theme.borders(jalrofen.core.config.border_regions.center).foreground,
                iconColor = this.theme.palette.white,
                icon = jalrofen.controls2.symbols.fa.sliders,
                borders = new jalrofen.core.config.border(jalrofen.core.config.border_regions.left),
                Background = theme.active_theme.borders(border_regions.right),
                DisabledBackground = this.mobile_theme.borders(border_regions.right).background
            };
            this.rightButton = rightOption;
            this.rightButton.wireEvents();
            this.rightButton.onClick += (sender) => this.displayingRightPanel = !this._displayingRightPanel;
            this.addSubview(this.rightButton);
        }

        private void onRightPanelOpenClicked(jalrofen.view.IPortableView sender)
        {
            this.displayingRightPanel = true;
        }

        private void onRightPanelCloseClicked(jalrofen.view.IPortableView sender)
        {
            this.displayingRightPanel = false;
        }
    }
}
