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
        user_context _userContext;

        SimpleNavigationTopToolbar _topToolbar;

        PaletteContentScrollView contentScrollView;

        HookableNumpadView numpad;

        BeamDesignViewController _controller;

        (string leftLabelText,string middleLabelText,string rightLabelText) parentFrame { set {} }

        public user_context userContext { set {} }
        public SimpleNavigationTopToolbar topToolbar { set {} }

        public BeamDesignViewController controller { set {} }

        bool _embedded;
        public bool embedded { set {} }

        theme theme { get; }

        public TemplateBeamView (InputFocusController inputFocusController)
        {
        }

        public override void create () {}

        public override void style () {}


        public override void wireEvents () {}
        public override void unwireEvents () {}


        public override void LayoutSubviews ()
        {
        }

        void layoutMobileView (rectangle _frame)
        {
        }


        void scrollFrameIntoView (rectangle targetFrame)
        {
        }

        void delayedScrollToPosition (jalrofen.vectors.Vector offset) {}

        bool _enableSelfNumpad;
        public bool enableSelfNumpad { set {} }


        public override void onClearPortableFocus (FocusableView sender)
        {
        }

        void handleNumpadLayoutRequest ()
        {
        }

        void requestViewsToClearInteraction(FocusableView excludedView)
        {
        }

        public void receiveProps ((string leftLabelText,string middleLabelText,string rightLabelText) parentFrame) {}

        public void applyProps () {}

        internal void applyPropsThreadUnsafe () {}

        void handleContentChanged () {}

        void handleNumpadShown () {}

        void handleNumpadHidden () {}

    }
}
