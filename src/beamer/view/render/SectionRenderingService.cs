/*
 * Holds one shared rendering service, made when the type is first used. It pairs a
 * SectionDrawingService with a SectionLayoutService that is handed that same drawer, and both are
 * exposed through getters with private setters.
 */
using System.Runtime.CompilerServices;
using jalrofen.drawing;
using utils = jalrofen.utils;

using beamer.common;
using beamer.common.input;
using beamer.common.render;
using beamer.controller.crosssection;
using beamer.definitions;
using beamer.model;
using beamer.model.app;
using beamer.model.db;
using beamer.model.render;
using beamer.model.shape;
using beamer.view.render;

namespace beamer.view.render
{
    class SectionRenderingService
    {
        /// <summary>
        /// Created once, in the static initializer; instance always returns this object.
        /// </summary>
        static readonly SectionRenderingService _instance = new SectionRenderingService();

        SectionLayoutService _transformer;
        SectionDrawingService _drawer;

        public static SectionRenderingService instance
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _instance; }
        }

        public SectionLayoutService transformer
        {
            get { return _transformer; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set { _transformer = value; }
        }

        public SectionDrawingService drawer
        {
            get { return _drawer; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set { _drawer = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static SectionRenderingService()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SectionRenderingService()
        {
            // The drawer is made first because the layout service below is given it; in the other
            // order the layout service would get null.
            drawer = new SectionDrawingService();
            transformer = new SectionLayoutService { drawer = drawer };
        }
    }
}
