/*
 * A top bar holding an optional back button, a right (settings) button and a title label. Most
 * setters only store into private fields; changing the title or the back-button flag also asks for
 * a new layout. Layout pushes the title into the label. If the back button is enabled, it is
 * attached. Otherwise it is detached and the settings button is attached instead. Each existing
 * child is then placed from the bar's height. Styling takes the background from the set theme or
 * the base one, and the back caption from the override or "Back". Wiring routes the back button's
 * click to onGoBack.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using jalrofen.view;
using jalrofen.config;
using jalrofen.drawing;
using jalrofen.vectors;
using jalrofen.payments;
using jalrofen.config.text;
using jalrofen.utils;
using jalrofen.core.tools;
using frame.controller;
using ixsavo.view.controllers;
using ixsavo.controller.settings;
using jalrofen.core.config;
using ixsavo.model;
using ixsavo.view.design.components.cross_section;

namespace ixsavo.view.components
{
    class SimpleNavigationTopToolbar : APortableView
    {
        #region properties
        protected RoundRectangleButtonUIViewEx? backButton;
        public RoundButtonUIViewEx? settingsButton;
        PortableLabelView? titleLabel;
        /// <summary>The title in the middle of the bar.</summary>
        protected IPortableView? centerpiece => titleLabel;

        public string? title
        {
            get => _title;
            [MethodImpl(MethodImplOptions.NoInlining)]set { _title = value; setNeedsLayout(); }
        }
        string? _title;

        public bool enableBackButton { [MethodImpl(MethodImplOptions.NoInlining)]set { _enableBackButton = value; setNeedsLayout(); } }
        bool _enableBackButton;

        public bool enableSettingsButton { [MethodImpl(MethodImplOptions.NoInlining)]set { _enableSettingsButton = value; } }
        bool _enableSettingsButton;

        public System.Action? onGoBack
        {
            [MethodImpl(MethodImplOptions.NoInlining)]set { onGoBackBlock = value; }
        }
        System.Action onGoBackBlock;
        /// <summary>The back (close) area: its click goes back.</summary>
        public close_area closeRect => new close_area(this);
        /// <summary>
        /// A thin handle over the toolbar: setting its onClick sets the toolbar's onGoBack, so the
        /// back button's click runs that action.
        /// </summary>
        public class close_area { readonly SimpleNavigationTopToolbar toolbar; public close_area(SimpleNavigationTopToolbar toolbar) { this.toolbar = toolbar; } public System.Action onClick { set => toolbar.onGoBack = value; } }
        public string labelText { set => title = value; }

        public theme theme { [MethodImpl(MethodImplOptions.NoInlining)]set { _theme = value; } }
        theme? _theme;

        /// <summary>
        /// Lists only the views that exist, in back, settings, title order; styling and the final
        /// placement walk this list, so an absent view is skipped there.
        /// </summary>
        IPortableView[] children =>
            new IPortableView?[]
            {
                backButton,
                settingsButton,
                titleLabel,
            }.filterNonNull().ToArray();
            
        public string? backButtonCaptionOverride
        {
            [MethodImpl(MethodImplOptions.NoInlining)]set { _backButtonCaptionOverride = value; }
        }
        string? _backButtonCaptionOverride;
        /// <summary>
        /// Returns the toolbar so calls can be chained; the caption reaches the back button only
        /// when style next runs.
        /// </summary>
        public SimpleNavigationTopToolbar withBackButtonText(string text) { backButtonCaptionOverride = text; return this; }
        /// <summary>The right button (the settings button's place) with the caption.</summary>
        public SimpleNavigationTopToolbar withRightButtonText(string text) { (settingsButton ??= new RoundButtonUIViewEx()).caption = text; return this; }
        #endregion

        #region create
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void create()
        {
            addChildPortableViewsFromProperties();
            lowerArrayAt (nestedPortableViews, n => n is RoundButtonUIViewEx);
            base.create();
        }
        #endregion

        #region styles
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void style()
        {
            // A theme set on the toolbar wins over the base theme; when the chosen background is
            // null, the current Background is kept.
            Background = (_theme ?? base.theme).background ?? Background;
            backButton.caption = _backButtonCaptionOverride ?? "Back";
            children.applyStyleToArray();
        }
        #endregion

        #region connect events

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void wireEvents()
        {
            // The lambda reads onGoBackBlock at click time, so an onGoBack set after wiring still
            // takes effect.
            backButton.onClick = _ => onGoBackBlock?.Invoke();
            base.wireEvents();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void unwireEvents()
        {
            backButton.onClick = null;
            base.unwireEvents();
        }
        #endregion

        #region layout
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void LayoutSubviews()
        {
            // A null title leaves the label's current text unchanged.
            if (_title != null)
            {
                titleLabel?.setContent (_title);
            }

            if (_enableBackButton)
            {
                if (backButton.superview is null)
                {
                    addSubview(backButton);
                }
            }
            else
            {
                // With the back button disabled, it is detached and the settings button takes the
                // bar; with it enabled, the settings button is left as it is.
                if (backButton.superview != null)
                {
                    removeSubview(backButton);
                }
                if (settingsButton.superview is null)
                {
                    addSubview(settingsButton);
                }
            }

            titleLabel?.forceLayout();
            backButton.forceLayout();
            settingsButton.forceLayout();

            base.LayoutSubviews();
            // Frames are set after the base layout, so these positions stand for this pass.
            children.each(layoutSubview);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void layoutSubview(IPortableView a)
        {
            // Worked example, a 44-high bar: side is 36. The back button sits at (8,4) and is
            // 72×36, twice as wide as tall. The settings button sits at width−44 and is 36 square.
            // The title is inset 88 on each side, enough to clear the double-width back button
            // plus margins.
            var side = bounds.height - 8;
            if (a == backButton) a.frame = new rectangle(8, 4, 2 * side, side);
            else if (a == settingsButton) a.frame = new rectangle(bounds.width - 8 - side, 4, side, side);
            else if (a == titleLabel) a.frame = bounds.inset(16 + 2 * side, 0);
        }
        #endregion

        #region constructor
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SimpleNavigationTopToolbar()
        {
        }
        #endregion
    }
}
