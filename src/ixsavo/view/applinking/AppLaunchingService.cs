/*
 * Offers three entry points, one taking a URL and two taking an app-to-app link; their bodies are
 * empty, so each call returns at once without effect.
 */
using System.Runtime.CompilerServices;
using jalrofen.app;
using jalrofen.view;

namespace ixsavo.view.applinking
{
    class AppLaunchingService
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void openLink(string url)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void launchApp (AppToAppLink link)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void launchAppStore (AppToAppLink link)
        {
        }
    }
}
