// Stand-in for the EmbedIO web server library (not served for net48): the per-request context the controllers
// read (RequestedPath, Request, Response, User) and IHttpContextImpl, through which OnBeforeHandler sets User.
using System.Net;
using System.Security.Principal;

namespace EmbedIO
{
    public interface IHttpContext
    {
        /// <summary>Unique id of this request (used in log lines).</summary>
        string Id { get; }

        IPEndPoint RemoteEndPoint { get; }

        IPEndPoint LocalEndPoint { get; }

        IHttpRequest Request { get; }

        IHttpResponse Response { get; }

        /// <summary>The URL path (decoded) relative to the handling module's base route; always starts with "/".</summary>
        string RequestedPath { get; }

        /// <summary>The request's user; an unauthenticated, claim-less ClaimsPrincipal until someone sets it.</summary>
        IPrincipal User { get; }
    }

    public interface IHttpContextImpl : IHttpContext
    {
        new IPrincipal User { get; set; }
    }
}
