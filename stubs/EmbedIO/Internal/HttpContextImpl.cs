// Stand-in for the EmbedIO web server library (not served for net48): the per-request context handed to modules.
using System;
using System.Net;
using System.Security.Claims;
using System.Security.Principal;
using System.Threading;

namespace EmbedIO.Internal
{
    internal sealed class HttpContextImpl : IHttpContextImpl
    {
        private static long _lastId;

        public HttpContextImpl(WebServer server, HttpConnection connection, HttpRequestImpl request)
        {
            Server = server;
            Connection = connection;
            RequestImpl = request;
            Id = Interlocked.Increment(ref _lastId).ToString("x8");
            RequestedPath = request.Path;
        }

        public string Id { get; }

        public IPEndPoint RemoteEndPoint => Connection.RemoteEndPoint;

        public IPEndPoint LocalEndPoint => Connection.LocalEndPoint;

        public IHttpRequest Request => RequestImpl;

        public IHttpResponse Response => ResponseImpl;

        public string RequestedPath { get; set; }

        public IPrincipal User { get; set; } = new ClaimsPrincipal(new ClaimsIdentity());

        public WebServer Server { get; }

        public HttpConnection Connection { get; }

        public HttpRequestImpl RequestImpl { get; }

        public HttpResponseImpl ResponseImpl { get; } = new HttpResponseImpl();

        /// <summary>The connection was taken over (WebSocket): no HTTP response is written after the modules.</summary>
        public bool Upgraded { get; set; }

        /// <summary>Close the connection after this response even if the client wants keep-alive.</summary>
        public bool CloseConnection { get; set; }

        /// <summary>A module answered the request (body begun or completed, or connection upgraded).</summary>
        public bool IsHandled => Upgraded || ResponseImpl.IsStarted;

        /// <summary>Serializes data as the JSON body, unless a body was already begun.</summary>
        public bool SendJson(object data)
            => ResponseImpl.TrySend(JsonBody.ContentType, JsonBody.Serialize(data, ResponseImpl.StatusCode));

        /// <summary>Answers with the error envelope and the exception's (or the given) status, unless already answered.</summary>
        public void SendError(Exception exception, int statusCode)
        {
            if (IsHandled) return;
            ResponseImpl.StatusCode = statusCode;
            ResponseImpl.TrySend(JsonBody.ContentType, JsonBody.Serialize(JsonBody.ErrorEnvelope(exception, statusCode), statusCode));
        }
    }
}
