/*
 * Base app description holding a URL scheme and an app-link hostname, both set-only.
 */
using Microsoft.Extensions.Configuration;

namespace jalrofen.app
{
    class AppInfo
    {
        string _scheme, _appLinkHostname;

        public string scheme { set => _scheme = value; }
        public string appLinkHostname { set => _appLinkHostname = value; }
    }
}
