/*
 * Offers one static sync-load entry point, kept out of inlining, with an empty body.
 */
using beamer.api;
using beamer.model.load;
using jalrofen.app;
using System.Runtime.CompilerServices;

namespace ixsavo.view.client
{
    static class MaterialApi
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void loadSync()
        {
        }
    }
}
