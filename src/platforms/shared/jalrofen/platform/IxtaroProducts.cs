/*
 * Names the known products, each got by passing a key string to smartConfigurationFetch, and
 * groups them into fixed lists. Every property is computed on each read, so reading a product or a
 * list runs the fetch again and yields whatever it returns then. The arrays are new on each
 * access, so changing one does not touch the next.
 */
using ixtaro.rw;
using ixtaro.tec;
using ixtaro.tec.gui;
using ixtaro.jalrofen.components;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.FileProviders;
using ixtaro.jalrofen.app;
using ixtaro.jalrofen.core.app;
using ixtaro.jalrofen.core.platform;
using ixtaro.jalrofen.gui;
using ixtaro.jalrofen.core;

namespace jalrofen.app
{
    static partial class IxtaroProducts
    {
        public static IxtaroProduct XtructFullIos     => smartConfigurationFetch("APPSTORE_ID_XTRUCT_FULL_IOS");
        public static IxtaroProduct XtructLiteIos     => smartConfigurationFetch("APPSTORE_ID_XTRUCT_LITE_IOS");
        public static IxtaroProduct BeamerFullIos     => smartConfigurationFetch("APPSTORE_ID_BEAMER_FULL_IOS");
        public static IxtaroProduct XtructPlusUwp     => smartConfigurationFetch("STORE_ID_XTRUCT_PLUS_UWP");
        /// <summary>
        /// The Droid entries pass dotted package-style strings as keys instead of the upper-case
        /// names used by the other entries.
        /// </summary>
        public static IxtaroProduct XtructPlusDroid   => smartConfigurationFetch("ixtaro.xtfm");
        public static IxtaroProduct XtructFullDroid   => smartConfigurationFetch("ixtaro.xtfm.lite");
        public static IxtaroProduct XtructLiteDroid   => smartConfigurationFetch("ixtaro.xtfm.stub");
        public static IxtaroProduct XtructPlusIos     => smartConfigurationFetch("APPSTORE_ID_XTRUCT_PLUS_IOS");
        public static IxtaroProduct XtructPlusOsx     => smartConfigurationFetch("APPSTORE_ID_XTRUCT_PLUS_OSX");
        public static IxtaroProduct XtructFullWeb     => smartConfigurationFetch("APPSTORE_ID_XTRUCT_FULL_WEB");

        /// <summary>
        /// Nine products: every named one except XtructFullWeb.
        /// </summary>
        public static IxtaroProduct[] all => new IxtaroProduct[9] { XtructFullIos, XtructLiteIos, BeamerFullIos, XtructPlusUwp, XtructPlusDroid, XtructFullDroid, XtructLiteDroid, XtructPlusIos, XtructPlusOsx };
        /// <summary>
        /// Six products: the three in allIosApps plus XtructPlusIos, XtructPlusOsx and
        /// XtructFullWeb.
        /// </summary>
        public static IxtaroProduct[] allITunesApps => new IxtaroProduct[6] { XtructFullIos, XtructLiteIos, BeamerFullIos, XtructPlusIos, XtructPlusOsx, XtructFullWeb};
        /// <summary>
        /// Three products: XtructFullIos, XtructLiteIos and BeamerFullIos.
        /// </summary>
        public static IxtaroProduct[] allIosApps => new IxtaroProduct[3] { XtructFullIos, XtructLiteIos, BeamerFullIos };
    }
}
