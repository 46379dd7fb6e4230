using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using jalrofen.app;

namespace jalrofen.transport
{
    /// <summary>Requests to the design portal's web API.</summary>
    static class http
    {
        /// <summary>
        /// One client for every request, so connections are reused rather than opened per call.
        /// </summary>
        static readonly HttpClient client = new();

        /// <summary>GETs the path under the configured API url and hands the answer's status to onSuccess, or the failure to onFailure.</summary>
        public static async void get(string path, user_context userContext, Action<httpstatus> onSuccess, Action<Exception> onFailure = null)
        {
            httpstatus status;
            try
            {
                var response = await client.GetAsync(Configuration.apiEndpoint + path);
                // Every status, error codes included, goes to onSuccess; only exceptions go to
                // onFailure.
                status = (httpstatus)(int)response.StatusCode;
            }
            catch (Exception e)
            {
                // Without onFailure, a failed request is dropped silently.
                onFailure?.Invoke(e);
                return;
            }
            // This runs outside the try, so an exception from onSuccess is not handed to
            // onFailure.
            onSuccess(status);
        }

        /// <summary>POSTs the JSON to the url (the design portal's endpoints are whole urls) and hands back the answer's body.</summary>
        public static async Task<byte[]> post(string url, string json)
        {
            var response = await client.PostAsync(url, new StringContent(json, Encoding.UTF8, "application/json"));
            // A non-success status throws here, before the body is read.
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadAsByteArrayAsync();
        }
    }
}
