/*
 * A list cell for one kind of cross section. It keeps a render hint string and a theme, both set
 * through write-only properties, and has a static minHeight and a paint override taking a graphics
 * target.
 */
using System.Runtime.CompilerServices;
using jalrofen.core.config;
using jalrofen.drawing;
using jalrofen.view;

namespace ixsavo.view.crosssections.create
{
    class CreateCrossSectionCard : PortableCellView
    {
        /// <summary>
        /// Starts as an empty string rather than null.
        /// </summary>
        private string _crossSectionRenderHint = "";

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setSectiontype(string renderHint)
        {
        }

        public static double minHeight
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        private string crossSectionRenderHint
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._crossSectionRenderHint = value;
            }
        }

        /// <summary>
        /// Stays null until the theme property is set.
        /// </summary>
        private jalrofen.core.config.theme _theme;

        public jalrofen.core.config.theme theme
        {
            set
            {
                this._theme = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void paint(IGraphics g)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CreateCrossSectionCard()
        {
        }
    }
}
