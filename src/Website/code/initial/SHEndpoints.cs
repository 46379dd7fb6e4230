/*
 * Builds the portal's upload and launch addresses and names the app identifiers as string
 * constants.
 */
using System.Runtime.CompilerServices;
using System.Web;
using jalrofen.app;

namespace ixsavo.view.app
{
    class SHEndpoints
    {
        /// <summary>
        /// Computed on each read, so a later change to Configuration.portalEndpoint shows up in
        /// every endpoint.
        /// </summary>
        public static string
            repoEndpoint {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => Configuration.portalEndpoint + "/oauth1/upload/repo";
        }

        public static string
            pdfEndpoint {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => Configuration.portalEndpoint + "/oauth1/upload/pdf";
        }

        /// <summary>
        /// Ends with a question mark, so callers append only the query string.
        /// </summary>
        public static string
            webAppEndpoint {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => Configuration.portalEndpoint + "/oauth1/launch?";
        }

        /// <summary>
        /// Const values are copied into compiled callers, so changing one requires rebuilding them;
        /// two identifiers have an external:-prefixed twin.
        /// </summary>
        public const string
            beam_analysis = "beam-analysis";

        public const string
            external__beam_analysis = "external:beam-analysis";

        public const string
            cross_section = "cross-section";

        public const string
            frame_design = "frame-design";

        public const string
            external__frame_design = "external:frame-design";

        public const string
            frame_beam = "frame-beam";

        public const string
            beam_template = "beam-template";
    }
}
