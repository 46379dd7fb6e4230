using System;
using System.Linq;

namespace ixtaro.material.model
{
    /// <summary>A URL with its query items, escaped when the URL is written out.</summary>
    class IxtaroUrl
    {
        readonly string baseUrl;
        readonly (string key, string value)[] query;

        public IxtaroUrl(string baseUrl, params (string key, string value)[] query)
        {
            this.baseUrl = baseUrl;
            this.query = query;
        }

        public override string ToString() =>
            query.Length == 0 ? baseUrl
            : baseUrl + (baseUrl.Contains('?') ? "&" : "?") + string.Join("&", query.Select(q => $"{Uri.EscapeDataString(q.key)}={Uri.EscapeDataString(q.value ?? "")}"));
    }
}
