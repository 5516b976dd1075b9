using System;
using System.Configuration;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Web.Http;

namespace Zennenex.POS.Online.Api
{
    /// <summary>
    /// The shortest host of the controllers: an HttpListener on the address in App.config
    /// (ApiAddress), each request handed to Web API's HttpServer with the attribute routes.
    /// </summary>
    public static class SelfHost
    {
        public static void Main(string[] args)
        {
            // A first command-line argument overrides the ApiAddress setting.
            var address = args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["ApiAddress"];
            var config = new HttpConfiguration();
            config.MapHttpAttributeRoutes();
            // Routes are built once here rather than on the first request.
            config.EnsureInitialized();
            var server = new HttpMessageInvoker(new HttpServer(config));
            var listener = new HttpListener();
            // HttpListener prefixes must end with a slash, or Add throws.
            listener.Prefixes.Add(address);
            listener.Start();
            Console.WriteLine("Online API listening on " + address);
            while (true)
            {
                var context = listener.GetContext();
                // Each request runs on a pool thread so the loop can accept the next one at once;
                // the loop never ends.
                ThreadPool.QueueUserWorkItem(_ => Handle(server, context));
            }
        }

        private static void Handle(HttpMessageInvoker server, HttpListenerContext context)
        {
            // Only the method, URL, body and Content-Type are passed on; other request headers are
            // dropped.
            var request = new HttpRequestMessage(new HttpMethod(context.Request.HttpMethod), context.Request.Url);
            if (context.Request.HasEntityBody)
            {
                request.Content = new StreamContent(context.Request.InputStream);
                request.Content.Headers.TryAddWithoutValidation("Content-Type", context.Request.ContentType);
            }
            // Blocks the pool thread until the pipeline answers.
            using (var response = server.SendAsync(request, CancellationToken.None).Result)
            {
                context.Response.StatusCode = (int)response.StatusCode;
                if (response.Content != null)
                {
                    context.Response.ContentType = response.Content.Headers.ContentType?.ToString();
                    var body = response.Content.ReadAsByteArrayAsync().Result;
                    context.Response.OutputStream.Write(body, 0, body.Length);
                }
                // Close sends the response and releases the listener context.
                context.Response.Close();
            }
        }
    }
}
