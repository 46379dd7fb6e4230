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

        public string? title
        {
            [MethodImpl(MethodImplOptions.NoInlining)]set {}
        }
        string? _title;

        public bool enableBackButton { [MethodImpl(MethodImplOptions.NoInlining)]set { } }
        bool _enableBackButton;

        public bool enableSettingsButton { [MethodImpl(MethodImplOptions.NoInlining)]set { } }
        bool _enableSettingsButton;

        public System.Action? onGoBack
        {
            [MethodImpl(MethodImplOptions.NoInlining)]set {}
        }
        System.Action onGoBackBlock;

        public theme theme { [MethodImpl(MethodImplOptions.NoInlining)]set { } }
        theme? _theme;

        IPortableView[] children =>
            new IPortableView?[]
            {
                backButton,
                settingsButton,
                titleLabel,
            }.filterNonNull().ToArray();
            
        public string? backButtonCaptionOverride
        {
            [MethodImpl(MethodImplOptions.NoInlining)]set {}
        }
        string? _backButtonCaptionOverride;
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
            children.applyStyleToArray();
        }
        #endregion

        #region connect events

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void wireEvents()
        {
            base.wireEvents();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void unwireEvents()
        {
            base.unwireEvents();
        }
        #endregion

        #region layout
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void LayoutSubviews()
        {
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
            children.each(layoutSubview);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void layoutSubview(IPortableView a)
        {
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
