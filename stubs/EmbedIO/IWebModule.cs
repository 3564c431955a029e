// Stand-in for the EmbedIO web server library (not served for net48): IWebModule, what WebServer.WithModule takes.
// The server hands a request to its modules in registration order; a module whose BaseRoute matches the path
// gets it. The first final handler that matches ends the chain; a non-final one (IP banning, CORS) passes the
// request on unless it completed the response itself.
using System.Threading.Tasks;

namespace EmbedIO
{
    public interface IWebModule
    {
        /// <summary>
        /// A route ending in "/" matches itself (with or without the slash) and every path below it; a route
        /// without the trailing slash matches that exact path only. IHttpContext.RequestedPath is the rest of the
        /// path, starting with "/".
        /// </summary>
        string BaseRoute { get; }

        /// <summary>true when no later module gets the request once this one has handled it.</summary>
        bool IsFinalHandler { get; }

        Task HandleRequestAsync(IHttpContext context);
    }
}
