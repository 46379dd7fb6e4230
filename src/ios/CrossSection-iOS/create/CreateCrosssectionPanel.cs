/*
 * A panel titled "New Section", with a back button captioned "Close", above a
 * CreateCrossSectionList. Tapping the back button calls the onClose callback. create must run
 * before wireEvents, unwireEvents and LayoutSubviews, because they use the toolbar and list it
 * creates.
 */
using System;
using System.Runtime.CompilerServices;
using jalrofen.view;
using ixsavo.model.crosssections;
using ixsavo.view.components;

namespace ixsavo.view.crosssections.create
{
    class CreateCrossSectionPanel : APortableView
    {
        private CreateCrossSectionList _list;

        public CreateCrossSectionList list
        {
            get
            {
                return this._list;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
                this._list = value;
            }
        }

        private SimpleNavigationTopToolbar _toolbar;

        private SimpleNavigationTopToolbar toolbar
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._toolbar = value;
            }
        }

        private System.Action _onClose;

        public System.Action onClose
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._onClose = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void create()
        {
            // The assignments inside add go through the private setters, so _toolbar and _list are
            // filled before they are added.
            add(toolbar = new SimpleNavigationTopToolbar { title = "New Section", enableBackButton = true, backButtonCaptionOverride = "Close" }, list = new CreateCrossSectionList());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void wireEvents()
        {
            base.wireEvents();
            // The back button is routed to handleCloseButtonClick before the toolbar and list wire
            // their own events.
            _toolbar.onGoBack = handleCloseButtonClick;
            _toolbar.wireEvents();
            list.wireEvents();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void handleCloseButtonClick()
        {
            // With no onClose set, a tap does nothing.
            _onClose?.Invoke();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void unwireEvents()
        {
            base.unwireEvents();
            // The handler is cleared before the toolbar unwires, so a late tap reaches nothing.
            _toolbar.onGoBack = null;
            _toolbar.unwireEvents();
            list.unwireEvents();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void LayoutSubviews()
        {
            // The toolbar takes the top 44 points across the full bounds.
            _toolbar.frame = bounds.withHeight(44);
            // The list fills the rest, clamped at zero; for example, a panel 30 high gives the
            // list a height of 0.
            list.frame = new jalrofen.drawing.rectangle(0, 44, width, System.Math.Max(0, height - 44));
        }
    }
}
