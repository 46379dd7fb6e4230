using System.Runtime.CompilerServices;
using jalrofen.drawing;
using beamer.common.render;

namespace beamer.view.render
{
    class SectionLayoutService
    {
        private SectionDrawingService _drawer;

        public SectionDrawingService drawer
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _drawer = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SectionLayoutService()
        {
        }
    }
}
