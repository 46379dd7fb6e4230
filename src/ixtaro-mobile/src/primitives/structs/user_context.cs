using jalrofen.localization;

namespace jalrofen.app
{
    struct user_context
    {
        string _installIdBase64;
        string _installId;
        string _sessionId;
        string _userIp;

        L? _language;

        public string installIdBase64 { set { _installIdBase64 = value; } }
        public string installId { set { _installId = value; } }
        public string sessionId { set { _sessionId = value; } }
        public string userIp { set { _userIp = value; } }

        public L? language { set { _language = value; }}
    }
}
