// Stand-in for the links API: an HTTP server on 127.0.0.1 that answers POST /v1/shortLinks with body
// {"longDynamicLink": …} by {"shortLink": …}, a short link under the long link's domain prefix; the same long link
// always gets the same short link, and another long link another one.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace ShortLinksApi
{
    public sealed class ShortLinksServer : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        readonly Dictionary<string, string> shortLinks = new Dictionary<string, string>();

        public ShortLinksServer()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Address = "http://127.0.0.1:" + port + "/v1/shortLinks";
            Task.Run(Serve);
        }

        /// <summary>The endpoint that the app posts long links to.</summary>
        public string Address { get; }

        async Task Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await listener.GetContextAsync();
                }
                catch (Exception) when (!listener.IsListening)
                {
                    return;
                }
                Answer(context);
            }
        }

        void Answer(HttpListenerContext context)
        {
            var response = context.Response;
            string body;
            using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                body = reader.ReadToEnd();
            string longLink = null;
            try
            {
                longLink = (string)JObject.Parse(body)["longDynamicLink"];
            }
            catch (Exception)
            {
            }
            // No API key is checked here, unlike the real endpoint, which needs one as the key
            // query parameter.
            if (context.Request.HttpMethod != "POST" || context.Request.Url.AbsolutePath != "/v1/shortLinks")
                response.StatusCode = 404;
            else if (string.IsNullOrEmpty(longLink) || longLink.IndexOf('?') < 0 || !Uri.TryCreate(longLink, UriKind.Absolute, out _))
                response.StatusCode = 400;
            else
            {
                // Only shortLink is sent back; the real API also answers previewLink and warning.
                byte[] answer = Encoding.UTF8.GetBytes(new JObject { ["shortLink"] = Shorten(longLink) }.ToString());
                response.ContentType = "application/json";
                response.OutputStream.Write(answer, 0, answer.Length);
            }
            response.Close();
        }

        string Shorten(string longLink)
        {
            lock (shortLinks)
            {
                if (!shortLinks.TryGetValue(longLink, out var shortLink))
                {
                    string prefix = longLink.Substring(0, longLink.IndexOf('?')).TrimEnd('/');
                    shortLink = prefix + "/" + Convert.ToBase64String(Guid.NewGuid().ToByteArray()).Replace('+', 'x').Replace('/', 'y').Substring(0, 8);
                    shortLinks[longLink] = shortLink;
                }
                return shortLink;
            }
        }

        public void Dispose() => listener.Close();
    }
}
