// Stand-in for the EmbedIO web server library (not served for net48): WebServer.WithStaticFolder(...).
using System;

namespace EmbedIO.Files
{
    public static class FileModuleWebServerExtensions
    {
        /// <summary>
        /// Serves the files under fileSystemPath at baseRoute. isImmutable: the files do not change while the server
        /// runs. configure may turn on content caching. A missing folder is not an error (every request is a 404).
        /// </summary>
        public static WebServer WithStaticFolder(this WebServer server, string baseRoute, string fileSystemPath,
            bool isImmutable, Action<FileModule> configure = null)
        {
            if (server == null) throw new ArgumentNullException(nameof(server));
            var module = new FileModule(baseRoute, fileSystemPath, isImmutable);
            configure?.Invoke(module);
            return server.WithModule(module);
        }
    }
}
