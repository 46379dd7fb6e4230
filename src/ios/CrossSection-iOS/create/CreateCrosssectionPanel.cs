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
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void wireEvents()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void handleCloseButtonClick()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void unwireEvents()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void LayoutSubviews()
        {
        }
    }
}
