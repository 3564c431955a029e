// Stand-in for the EmbedIO web server library (not served for net48): WebServer.WithLocalSessionManager(). Nothing in
// the project reads sessions, so this adds no session state; it only keeps the call chain.
namespace EmbedIO.Sessions
{
    public static class LocalSessionManagerExtensions
    {
        public static WebServer WithLocalSessionManager(this WebServer server) => server;
    }
}
