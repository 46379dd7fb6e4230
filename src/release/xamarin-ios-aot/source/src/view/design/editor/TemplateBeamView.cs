/*
 * The frame designer's beam palette: a toolbar at the top, the palette card scroll view, and an
 * optional numpad of its own. The constructor makes a dedicated BeamDesignViewController, and
 * create points that controller's focus hooks (numpad, clearing interaction, scrolling into view,
 * numpad relayout) and its scroll relayout at this view's methods. Layout gives the numpad the
 * bottom part only while the focus controller is in numpad mode. receiveProps stores the
 * surrounding frame's three labels and applies them on the main thread. enableSelfNumpad and an
 * injected toolbar must be set before create.
 */
using jalrofen.utils;
using jalrofen.core;
using jalrofen.core.config;
using jalrofen.view;
using jalrofen.vectors;
using jalrofen.drawing;
using jalrofen.app;

using ixsavo.core;
using ixsavo.clientLib;
using ixsavo.view.design.cards;
using ixsavo.model.design;
using ixsavo.view.components;
using ixsavo.view.design.shield;

using ixsavo.view.design.shapeeditor;


using c = ixsavo.model.design.BeamAnalysisModel;

using ixsavo.view.design.numpad;

using ixsavo.view.design.materialcard;
using ixsavo.view.design.geometrycard;

using ixsavo.view.design.controller;
using ixsavo.view.controllers;

using Color = jalrofen.drawing.color;


namespace ixsavo.view.design.editor
{
    internal class TemplateBeamView : PortableGroupView
    {
        /// <summary>
        /// When this is null, theme falls back to theme.current.
        /// </summary>
        user_context _userContext;

        /// <summary>
        /// A toolbar injected before create is kept; otherwise create makes one titled "Beam
        /// Palette".
        /// </summary>
        SimpleNavigationTopToolbar _topToolbar;

        PaletteContentScrollView contentScrollView;

        HookableNumpadView numpad;

        BeamDesignViewController _controller;

        (string leftLabelText,string middleLabelText,string rightLabelText) _parentFrame;
        (string leftLabelText,string middleLabelText,string rightLabelText) parentFrame { set { _parentFrame = value; } }

        public user_context userContext { set { _userContext = value; } }
        public SimpleNavigationTopToolbar topToolbar { set { _topToolbar = value; } }

        public BeamDesignViewController controller { set { _controller = value; } }

        bool _embedded;
        public bool embedded { set { _embedded = value; } }

        theme theme => _userContext?.theme ?? theme.current;

        /// <summary>The frame designer's beam palette: the template beam new members take, edited on its own controller
        /// (not a design's), its number entry through the focus controller given.</summary>
        public TemplateBeamView (InputFocusController inputFocusController)
        {
            _controller = new BeamDesignViewController (focusController: inputFocusController, isNotPalette: false);
            // The numpad starts enabled, so create adds it unless enableSelfNumpad false is set
            // first.
            _enableSelfNumpad = true;
        }

        public override void create ()
        {
            _topToolbar ??= new SimpleNavigationTopToolbar { title = "Beam Palette" };
            // The scroll view gets this view's own controller, so its cards edit the template and
            // not an open design.
            contentScrollView = new PaletteContentScrollView { controller = _controller };
            // The numpad is always created, even when it is not added, because style, wireEvents
            // and unwireEvents call it unconditionally.
            numpad = new HookableNumpadView ();
            add (_topToolbar, contentScrollView);
            if (_enableSelfNumpad) add (numpad);

            // Content changes on the controller relayout only the card scroll view, not this whole
            // view.
            _controller.relayoutScrollView = handleContentChanged;
            var focus = _controller.inputFocusController;
            // These hooks let the focus controller drive the numpad, clear other fields, scroll a
            // field into view and ask for this view's layout.
            focus.numpad = numpad;
            focus.requestViewsToClearInteraction = requestViewsToClearInteraction;
            focus.scrollFrameIntoView = scrollFrameIntoView;
            focus.updateNumpadLayout = handleNumpadLayoutRequest;
        }

        public override void style ()
        {
            Background = theme.bg2;
            _topToolbar.style ();
            contentScrollView.style ();
            numpad.style ();
        }

        /// <summary>The frame designer styles the palette for the user.</summary>
        public void styleApp (user_context userContext)
        {
            // userContext is set first so that theme resolves to the user's theme during style.
            this.userContext = userContext;
            style ();
        }

        public override void wireEvents ()
        {
            _topToolbar.wireEvents ();
            contentScrollView.wireEvents ();
            numpad.wireEvents ();
        }
        public override void unwireEvents ()
        {
            _topToolbar.unwireEvents ();
            contentScrollView.unwireEvents ();
            numpad.unwireEvents ();
        }


        public override void LayoutSubviews ()
        {
            layoutMobileView (bounds);
        }

        /// <summary>The toolbar on top, the numpad at the bottom while it edits a value, the cards between.</summary>
        void layoutMobileView (rectangle _frame)
        {
            var frame = _frame;
            // cutTop returns the top 44-point strip and leaves the rest in frame.
            _topToolbar.frame = frame.cutTop (out frame, 44);
            // The numpad takes half the remaining height, capped at 320: 900 remaining gives 320,
            // and 500 gives 250. Otherwise its frame is empty and the cards get all of the space.
            if (_enableSelfNumpad && _controller.inputFocusController.isNumpadMode)
                numpad.frame = frame.cutBottom (out frame, System.Math.Min (frame.height / 2, 320));
            else
                numpad.frame = rectangle.Empty;
            contentScrollView.frame = frame;
        }


        /// <summary>Scrolls the cards so that the frame (in the cards' coordinates) shows.</summary>
        void scrollFrameIntoView (rectangle targetFrame)
        {
            var offset = contentScrollView.contentOffset;
            var viewport = new rectangle (offset, contentScrollView.frame.size);
            // If the target's bottom falls below the viewport, the offset moves to align the
            // bottoms. With offset 100, height 400 and a target spanning 450 to 550, the new
            // offset is 150.
            if (targetFrame.bottom > viewport.bottom) offset.y = targetFrame.bottom - viewport.height;
            // This check runs second, so when the target is taller than the viewport its top wins.
            if (targetFrame.y < offset.y) offset.y = targetFrame.y;
            // The view only scrolls when the offset actually changes.
            if (offset != contentScrollView.contentOffset) delayedScrollToPosition (offset);
        }

        /// <summary>
        /// The offset computed now is applied 0.05 s later, with animation.
        /// </summary>
        void delayedScrollToPosition (jalrofen.vectors.Vector offset) => setTimeout (0.05, () => contentScrollView.setContentOffset (offset, true));

        bool _enableSelfNumpad;
        /// <summary>
        /// This flag is read in create and again at every layout. Clearing it after create leaves
        /// the numpad added but gives it an empty frame.
        /// </summary>
        public bool enableSelfNumpad { set { _enableSelfNumpad = value; } }


        public override void onClearPortableFocus (FocusableView sender)
        {
            // The clear runs 0.01 s later and spares the sender.
            setTimeout (0.01, () => requestViewsToClearInteraction (sender));
        }

        void handleNumpadLayoutRequest ()
        {
            setNeedsLayout ();
        }

        void requestViewsToClearInteraction(FocusableView excludedView)
        {
            // Only views inside the card scroll view are cleared; the toolbar and the numpad are
            // outside it.
            contentScrollView.requestClearViewAndSubviewsOfInteraction (view => view != excludedView);
        }

        /// <summary>The frame around the palette: what its toolbar names on the left, in the middle and on the right.</summary>
        public void receiveProps ((string leftLabelText,string middleLabelText,string rightLabelText) parentFrame)
        {
            this.parentFrame = parentFrame;
            applyProps ();
        }

        /// <summary>
        /// The labels are applied on the main thread, whichever thread calls this.
        /// </summary>
        public void applyProps () => Platform.Current.UIFramework.runOnMainThread (applyPropsThreadUnsafe);

        internal void applyPropsThreadUnsafe ()
        {
            // The left label becomes the back button caption, the middle one the title, and the
            // right one the settings button caption, but only if that button exists.
            _topToolbar.backButtonCaptionOverride = _parentFrame.leftLabelText;
            _topToolbar.title = _parentFrame.middleLabelText;
            if (_topToolbar.settingsButton != null) _topToolbar.settingsButton.caption = _parentFrame.rightLabelText;
            // New labels can change the content, so the cards are laid out again.
            handleContentChanged ();
        }

        void handleContentChanged () => contentScrollView.setNeedsLayout ();

        void handleNumpadShown () => setNeedsLayout ();

        void handleNumpadHidden () => setNeedsLayout ();

    }
}
