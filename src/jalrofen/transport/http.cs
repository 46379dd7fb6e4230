using System;
using System.Net.Http;
using jalrofen.app;

namespace jalrofen.transport
{
    /// <summary>Requests to the design portal's web API.</summary>
    static class http
    {
        static readonly HttpClient client = new();

        /// <summary>GETs the path under the configured API url and hands the answer's status to onSuccess, or the failure to onFailure.</summary>
        public static async void get(string path, user_context userContext, Action<httpstatus> onSuccess, Action<Exception> onFailure = null)
        {
            try
            {
                var response = await client.GetAsync(Configuration.apiEndpoint + path);
                onSuccess((httpstatus)(int)response.StatusCode);
            }
            catch (HttpRequestException e) when (onFailure != null)
            {
                onFailure(e);
            }
        }
    }
}
