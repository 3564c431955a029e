// Stand-in for the EmbedIO web server library (not served for net48): one open WebSocket connection as a
// WebSocketModule subclass sees it.
using System;
using System.Collections.Specialized;
using System.Net;

namespace EmbedIO.WebSockets
{
    public interface IWebSocketContext
    {
        /// <summary>Unique id of the connection (stable for its lifetime; usable as a dictionary key).</summary>
        string Id { get; }

        /// <summary>The URL of the upgrade request, query string included.</summary>
        Uri RequestUri { get; }

        /// <summary>The headers of the upgrade request (case-insensitive names).</summary>
        NameValueCollection Headers { get; }

        IPEndPoint RemoteEndPoint { get; }

        IPEndPoint LocalEndPoint { get; }

        /// <summary>false once a close frame was sent or received, or the connection dropped.</summary>
        bool IsOpen { get; }
    }
}
