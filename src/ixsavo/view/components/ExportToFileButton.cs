/*
 * A round button that, when released, runs the base class's release handling and then passes
 * itself to onExportToFile, so the screen that set that callback does the export. On creation it
 * centres its content placement both across and down. Its theme is read from the user context.
 */
using System.Runtime.CompilerServices;
using frame.controller;
using jalrofen.config;
using jalrofen.config.text;
using jalrofen.core.config;
using jalrofen.core.tools;
using jalrofen.drawing;
using jalrofen.vectors;
using jalrofen.view;
using ixsavo.controller.share;
using ixsavo.controller.beam;
using ixsavo.controller.settings;
using ixsavo.view.controllers;
using ixsavo.view.components.scanner.sections;
using ixsavo.view.controllers.search;
using ixsavo.view.controllers.sections;
using ixsavo.view.screen;

namespace ixsavo.view.components
{
    class ExportToFileButton : RoundButtonUIViewEx
    {
        #region properties

        theme theme => userContext.theme;

        /// <summary>Where the button's content sits (its caption is drawn at the middle).</summary>
        public content_placement innerView { get; } = new content_placement();

        /// <summary>Called with the button when it asks for the design to be exported to a file.</summary>
        public System.Action<IPortableView> onExportToFile;

        protected override void touchesUpInside()
        {
            // Base handling runs first, so any base behaviour on release happens before the export
            // request; with no callback set, a release does only the base work.
            base.touchesUpInside();
            onExportToFile?.Invoke(this);
        }

        #endregion

        #region create

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void create()
        {
            base.create();
            // The caption is centred horizontally and vertically within the button's content
            // placement.
            innerView.horizontalAlignment = HorizontalAlignment.CENTER;
            innerView.verticalAlignment = VerticalAlignment.MIDDLE;
        }

        #endregion

        #region styles

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void style()
        {
        }
        #endregion
    }
}
