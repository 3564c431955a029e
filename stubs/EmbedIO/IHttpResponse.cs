// Stand-in for the EmbedIO web server library (not served for net48): the response as the controllers write it
// (status code, headers, content type, body stream).
using System.Collections.Specialized;
using System.IO;

namespace EmbedIO
{
    /// <remarks>
    /// The body is buffered and sent with a Content-Length when the request's handling ends. Once a body has been
    /// sent (SendDataAsync, or a stream from OpenResponseStream/OutputStream written or disposed) the status and
    /// headers are fixed: later changes to them are ignored, and a handler's return value is discarded.
    /// </remarks>
    public interface IHttpResponse
    {
        /// <summary>200 unless changed.</summary>
        int StatusCode { get; set; }

        /// <summary>Response headers, case-insensitive names.</summary>
        NameValueCollection Headers { get; }

        /// <summary>Content-Type header; null or empty sends none.</summary>
        string ContentType { get; set; }

        /// <summary>The body stream (writes are buffered; disposing it completes the body).</summary>
        Stream OutputStream { get; }
    }
}
