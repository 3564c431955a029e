// Stand-in for the EmbedIO web server library (not served for net48): WebServer.WithWebApi(baseRoute, configure).
using System;

namespace EmbedIO.WebApi
{
    public static class WebApiWebServerExtensions
    {
        /// <summary>Adds a web API module at baseRoute (e.g. "/api/x/"); configure registers its controllers.</summary>
        public static WebServer WithWebApi(this WebServer server, string baseRoute, Action<WebApiModule> configure)
        {
            if (server == null) throw new ArgumentNullException(nameof(server));
            var module = new WebApiModule(baseRoute);
            configure?.Invoke(module);
            return server.WithModule(module);
        }
    }
}
