// Stand-in for the EmbedIO web server library (not served for net48): the request as the controllers read it
// (headers, the raw body stream) plus method, URL and endpoints.
using System.Collections.Specialized;
using System.IO;
using System.Net;

namespace EmbedIO
{
    public interface IHttpRequest
    {
        /// <summary>"GET", "POST", ... as sent (upper case).</summary>
        string HttpMethod { get; }

        /// <summary>Full URL: scheme, Host header, path and query.</summary>
        System.Uri Url { get; }

        /// <summary>The request target as sent, e.g. "/api/x?y=1".</summary>
        string RawUrl { get; }

        /// <summary>Request headers, case-insensitive names; the indexer returns null for an absent header.</summary>
        NameValueCollection Headers { get; }

        /// <summary>Decoded query string, case-insensitive keys.</summary>
        NameValueCollection QueryString { get; }

        string ContentType { get; }

        long ContentLength64 { get; }

        /// <summary>The unread raw body (empty for a request without one). Seekable.</summary>
        Stream InputStream { get; }

        IPEndPoint RemoteEndPoint { get; }

        IPEndPoint LocalEndPoint { get; }
    }
}
