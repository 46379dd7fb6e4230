using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using model.project.design.load;
using jalrofen.app;
using jalrofen.config;
using jalrofen.config.text;
using jalrofen.core.config;
using jalrofen.core.tools;
using jalrofen.drawing;
using jalrofen.view;
using ixsavo.controller.share;
using ixsavo.controller.beam;
using ixsavo.controller.collections;
using ixsavo.controller.settings;
using ixsavo.model.load;
using ixsavo.view.controllers;
using ixsavo.view.components.scanner.sections;
using ixsavo.view.controllers.search;
using ixsavo.view.controllers.sections;
using ixsavo.view.screen;
using ixsavo.view.app;
using frame.controller;

namespace ixsavo.view.components
{
    class ExportPdfButton : RoundButtonUIViewEx
    {
        #region properties

        jalrofen.app.user_context userContext;
        public jalrofen.app.user_context user {[MethodImpl(MethodImplOptions.NoInlining)]set {}}

        public System.Func<string, string, Task<dialog_message_response>>? alert;

        /// <summary>What the screen does when a PDF of its design is asked for: with the button, the title, and what to call when done.</summary>
        public System.Action<IPortableView, string, System.Action> onPdfClick;

        /// <summary>The stored design the button exports, with its share hash and password.</summary>
        public (string id, string type, string share_hash, string share_pass) documentHandle { get; set; }

        /// <summary>The export is over (or failed with the error): the button is ready again.</summary>
        public void didFinish(bool success, string? error) => invalidate();

        theme theme => userContext.theme;

        #endregion

        #region create

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void create()
        {
            base.create();
        }

        #endregion

        #region styles

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void style()
        {
        }

        #endregion

        #region constructor

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExportPdfButton()
        {
        }

        #endregion

        #region touch behaviors

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override async void touchesUpInside()
        {
            await handleTouched();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private async Task handleTouched()
        {
            // The handler calls the given action when it is done; that always reports success, and
            // didFinish only repaints the button.
            onPdfClick?.Invoke(this, "PDF report", () => didFinish(true, null));
        }

#endregion
    }
}
