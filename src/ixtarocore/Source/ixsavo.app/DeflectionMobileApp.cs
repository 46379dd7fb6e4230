/*
 * Builds the mobile deflection app: the constructor runs setupServices with the given
 * configurations first, then creates the mobile view, whose callback sets mainPanel from
 * getLauncherCrossCalcs.
 */
using System.Runtime.CompilerServices;
using jalrofen.app;
using jalrofen.math;
using ixtaro.view.app;
using ixsavo.view.app;
using static ixsavo.view.app.StandardDeflectionPanelApp.methods;

namespace jalrofen.ixsavo.app
{
    internal class DeflectionMobileApp : App
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DeflectionMobileApp(SHConfigurations configs) : base()
        {
            setupServices(configs);
            view = DefaultAppConfigurator.getMobileView(this, () =>
            {
                mainPanel = getLauncherCrossCalcs(this);
            });
        }
    }
}
