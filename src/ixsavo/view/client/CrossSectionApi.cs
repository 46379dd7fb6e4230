/*
 * Offers two static entry points, a sync load and a material database setup taking a flag; both
 * bodies are empty.
 */
using System.Runtime.CompilerServices;
using beamer.api;
using beamer.model.load;
using jalrofen.app;

namespace ixsavo.view.client
{
    static class CrossSectionApi
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void loadSync()
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void initMaterialDb(bool isPlus)
        {
        }
    }
}
