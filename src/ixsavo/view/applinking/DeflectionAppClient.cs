/*
 * Keeps one shared instance in a static field, and that instance owns its own app-launching
 * service; its two entry points, taking placement and campaign text and optionally a shape, have
 * empty bodies.
 */
using beamer.model.db;
using beamer.model.shape;
using System.Runtime.CompilerServices;
using ixsavo.model.applinking;
using jalrofen.app;

namespace ixsavo.view.applinking
{
    class DeflectionAppClient
    {
        public static readonly DeflectionAppClient instance = new DeflectionAppClient();
        readonly AppLaunchingService appLaunchingService = new AppLaunchingService ();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void launchAppStore(string ixtaroCodePrefix, string placement, string campaign)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void launchDeflectionWithBeam(string placement, string campaign, ShapeInfo info)
        {
        }
    }
}
