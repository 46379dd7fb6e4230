// Stand-in for the design portal (https://www.design-portal.example/oauth1/...), which this project cannot reach.
// Written from the app's callers (SHEndpoints, the export buttons): /upload/repo keeps the design package it is sent
// and answers with the share link, /launch?<type>=<id> answers with the design kept under that link, /upload/pdf
// answers with a PDF of the package's design. It listens on a free port of this machine until disposed.
using System;
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading.Tasks;

namespace DesignPortal
{
    public sealed class PortalServer : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        readonly ConcurrentDictionary<string, string> designs = new ConcurrentDictionary<string, string>();

        /// <summary>The portal's address, e.g. http://localhost:41234 (the app's endpoints add /oauth1/...).</summary>
        public string url { get; }

        public PortalServer()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            url = $"http://localhost:{((IPEndPoint)probe.LocalEndpoint).Port}";
            probe.Stop();
            listener.Prefixes.Add(url + "/");
            listener.Start();
            _ = serve();
        }

        public void Dispose() => listener.Close();

        async Task serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = await listener.GetContextAsync(); }
                catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException) { return; }
                var (status, type, body) = answer(context.Request);
                context.Response.StatusCode = status;
                context.Response.ContentType = type;
                context.Response.OutputStream.Write(body);
                context.Response.Close();
            }
        }

        (int, string, byte[]) answer(HttpListenerRequest request)
        {
            var body = new System.IO.StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
            switch (request.HttpMethod + " " + request.Url.AbsolutePath)
            {
                case "POST /oauth1/upload/repo":
                    var id = Guid.NewGuid().ToString("N");
                    designs[typeOf(body) + "=" + id] = body;
                    return (200, "text/plain", Encoding.UTF8.GetBytes($"{url}/oauth1/launch?{typeOf(body)}={id}"));
                case "POST /oauth1/upload/pdf":
                    return (200, "application/pdf", PdfReport.of(JsonNode.Parse(body)));
                case "GET /oauth1/launch":
                    return designs.TryGetValue(request.Url.Query.TrimStart('?'), out var design)
                        ? (200, "application/json", Encoding.UTF8.GetBytes(design))
                        : (404, "text/plain", Encoding.UTF8.GetBytes("No design is shared under this link"));
                default:
                    return (404, "text/plain", Encoding.UTF8.GetBytes("Not found"));
            }
        }

        /// <summary>The portal's key of the package's kind of design (the app's SHEndpoints keys).</summary>
        static string typeOf(string package) => JsonNode.Parse(package)?["frame_design"] != null ? "frame-design" : "beam-analysis";
    }
}
