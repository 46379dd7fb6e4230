using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using frame.controller;
using frame.model.file;
using jalrofen.config;
using jalrofen.config.text;
using jalrofen.core.config;
using jalrofen.core.tools;
using jalrofen.drawing;
using jalrofen.vectors;
using jalrofen.view;
using ixsavo.controller.share;
using ixsavo.controller.beam;
using ixsavo.view.controllers;
using ixsavo.view.components.scanner.sections;
using ixsavo.view.controllers.search;
using ixsavo.view.controllers.sections;
using ixsavo.view.screen;
using ixsavo.view.app;

namespace ixsavo.view.components
{
    class ExportLinkButton : RoundButtonUIViewEx
    {
        #region properties

        jalrofen.app.user_context userContext;
        public jalrofen.app.user_context user {[MethodImpl(MethodImplOptions.NoInlining)]set {}}

        public System.Func<string, string, Task<dialog_message_response>>? alert;

        /// <summary>What the screen does when a link to its design is asked for: with the button, the share title and the code of the server to upload to (the portal's repo endpoint).</summary>
        public System.Action<IPortableView, string, string> onShareLinkClick;

        /// <summary>The stored design the button shares.</summary>
        public (string type, string id) documentHandle { get; set; }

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
        public ExportLinkButton()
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
            // Nothing happens when no handler is set; the title and the repo endpoint are fixed
            // here.
            onShareLinkClick?.Invoke(this, "Design portal link", SHEndpoints.repoEndpoint);
        }

#endregion
    }
}
