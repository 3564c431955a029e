// Stand-in for the EmbedIO web server library (not served for net48): WebServer.WithIPBanning(configure).
using System;

namespace EmbedIO.Security
{
    public static class IPBanningWebServerExtensions
    {
        private static readonly TimeSpan DefaultBanTime = TimeSpan.FromMinutes(60);

        /// <summary>Adds an IP banning module for every path ("/"); a ban lasts 60 minutes.</summary>
        public static WebServer WithIPBanning(this WebServer server, Action<IPBanningModule> configure)
        {
            if (server == null) throw new ArgumentNullException(nameof(server));
            var module = new IPBanningModule("/", DefaultBanTime);
            configure?.Invoke(module);
            return server.WithModule(module);
        }
    }
}
