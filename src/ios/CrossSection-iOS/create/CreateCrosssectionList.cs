using System.Runtime.CompilerServices;
using jalrofen.view;
using ixsavo.model.crosssections;

namespace ixsavo.view.crosssections.create
{
    class CreateCrossSectionList : PortableListView<string, string>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void create()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void wireEvents()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void handleSelectionChanged()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void unwireEvents()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void initializeSource()
        {
        }

        private string _currentRenderHint;

        public string currentRenderHint
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._currentRenderHint = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void receiveProps(string currentRenderHint)
        {
            if (this._currentRenderHint == currentRenderHint)
            {
                return;
            }
            this._currentRenderHint = currentRenderHint;
            this.initializeSource();
        }
    }
}
