// Stand-in for the EmbedIO web server library (not served for net48): an HTTP/1.1 request read from a
// connection (request line, headers, Content-Length or chunked body, Expect: 100-continue).
using System;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace EmbedIO.Internal
{
    internal sealed class HttpRequestImpl : IHttpRequest
    {
        private const int MaxLineLength = 8 * 1024;
        private const int MaxHeaderCount = 200;
        private const long MaxBodyLength = 512L * 1024 * 1024;

        private HttpRequestImpl()
        {
        }

        public string HttpMethod { get; private set; }

        public Uri Url { get; private set; }

        public string RawUrl { get; private set; }

        public NameValueCollection Headers { get; } = new NameValueCollection(StringComparer.OrdinalIgnoreCase);

        public NameValueCollection QueryString { get; private set; }

        public string ContentType => Headers["Content-Type"];

        public long ContentLength64 { get; private set; }

        public Stream InputStream { get; private set; }

        public IPEndPoint RemoteEndPoint { get; private set; }

        public IPEndPoint LocalEndPoint { get; private set; }

        /// <summary>Decoded URL path ("/a b/c" for "/a%20b/c").</summary>
        public string Path { get; private set; }

        public Version ProtocolVersion { get; private set; }

        /// <summary>Whether the client allows the connection to stay open after this request.</summary>
        public bool KeepAlive { get; private set; }

        /// <summary>Reads the next request; null when the peer closed the connection (or sent nothing) before it.</summary>
        public static async Task<HttpRequestImpl> ReadAsync(HttpConnection connection, TimeSpan headTimeout)
        {
            var head = await connection.WithTimeout(() => ReadHeadAsync(connection), headTimeout).ConfigureAwait(false);
            if (head == null) return null;

            var request = new HttpRequestImpl
            {
                RemoteEndPoint = connection.RemoteEndPoint,
                LocalEndPoint = connection.LocalEndPoint,
            };
            request.Parse(head, connection.IsSecure, connection.LocalEndPoint);
            // The whole body, whether sized by Content-Length or chunked, is read into memory here
            // under a ten-minute limit before the request is returned to any module. EmbedIO's own
            // InputStream instead reads the body from the connection as the handler consumes it.
            await connection.WithTimeout(() => request.ReadBodyAsync(connection), TimeSpan.FromMinutes(10)).ConfigureAwait(false);
            return request;
        }

        private static async Task<string[]> ReadHeadAsync(HttpConnection connection)
        {
            string requestLine;
            do
            {
                requestLine = await connection.ReadLineAsync(MaxLineLength).ConfigureAwait(false);
                if (requestLine == null) return null;
            }
            while (requestLine.Length == 0); // tolerate stray CRLFs between requests

            var lines = new System.Collections.Generic.List<string> { requestLine };
            while (true)
            {
                var line = await connection.ReadLineAsync(MaxLineLength).ConfigureAwait(false);
                if (line == null) throw new EndOfStreamException("Connection closed inside the request head.");
                if (line.Length == 0) break;
                if (lines.Count > MaxHeaderCount) throw new HttpParseException(431, "Too many request headers.");
                lines.Add(line);
            }

            return lines.ToArray();
        }

        private void Parse(string[] head, bool isSecure, IPEndPoint local)
        {
            var parts = head[0].Split(' ');
            if (parts.Length != 3 || parts[0].Length == 0 || parts[1].Length == 0)
                throw new HttpParseException(400, "Malformed request line.");

            HttpMethod = parts[0].ToUpperInvariant();
            RawUrl = parts[1];
            ProtocolVersion = parts[2] switch
            {
                "HTTP/1.1" => HttpVersion.Version11,
                "HTTP/1.0" => HttpVersion.Version10,
                _ => throw new HttpParseException(505, "Unsupported HTTP version."),
            };

            string lastName = null;
            for (var i = 1; i < head.Length; i++)
            {
                var line = head[i];
                if ((line[0] == ' ' || line[0] == '\t') && lastName != null)
                {
                    // obsolete line folding: continues the previous header's value
                    var previous = Headers[lastName];
                    Headers.Set(lastName, previous + " " + line.Trim());
                    continue;
                }

                var colon = line.IndexOf(':');
                if (colon <= 0) throw new HttpParseException(400, "Malformed request header.");
                lastName = line.Substring(0, colon).Trim();
                Headers.Add(lastName, line.Substring(colon + 1).Trim());
            }

            var connection = Headers["Connection"] ?? string.Empty;
            KeepAlive = ProtocolVersion == HttpVersion.Version11
                ? !HasToken(connection, "close")
                : HasToken(connection, "keep-alive");

            // request target: origin form "/path?query" or absolute form "https://host/path?query"
            var target = RawUrl;
            if (!target.StartsWith("/", StringComparison.Ordinal))
            {
                if (Uri.TryCreate(target, UriKind.Absolute, out var absolute)) target = absolute.PathAndQuery;
                else if (target != "*") throw new HttpParseException(400, "Malformed request target.");
                else target = "/";
            }

            var question = target.IndexOf('?');
            var rawPath = question < 0 ? target : target.Substring(0, question);
            var query = question < 0 ? string.Empty : target.Substring(question + 1);
            Path = Unescape(rawPath, false);
            QueryString = ParseQuery(query);

            var host = Headers["Host"];
            if (string.IsNullOrEmpty(host)) host = local.Address + ":" + local.Port;
            if (!Uri.TryCreate((isSecure ? "https://" : "http://") + host + target, UriKind.Absolute, out var url))
                url = new Uri((isSecure ? "https://" : "http://") + local.Address + ":" + local.Port + "/");
            Url = url;
        }

        private async Task ReadBodyAsync(HttpConnection connection)
        {
            var transferEncoding = Headers["Transfer-Encoding"];
            var contentLength = Headers["Content-Length"];
            var chunked = transferEncoding != null && HasToken(transferEncoding, "chunked");
            long length = 0;

            if (!chunked && contentLength != null)
            {
                if (!long.TryParse(contentLength.Trim(), NumberStyles.None, CultureInfo.InvariantCulture, out length))
                    throw new HttpParseException(400, "Malformed Content-Length.");
                if (length > MaxBodyLength) throw new HttpParseException(413, "Request body too large.");
            }
            else if (!chunked && transferEncoding != null)
            {
                throw new HttpParseException(501, "Unsupported Transfer-Encoding.");
            }

            if ((chunked || length > 0) && HasToken(Headers["Expect"] ?? string.Empty, "100-continue"))
            {
                var cont = Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n");
                await connection.WriteAsync(cont, 0, cont.Length).ConfigureAwait(false);
            }

            var body = new MemoryStream(chunked ? 0 : (int)Math.Min(length, int.MaxValue));
            if (chunked)
            {
                while (true)
                {
                    var sizeLine = await connection.ReadLineAsync(MaxLineLength).ConfigureAwait(false)
                                   ?? throw new EndOfStreamException("Connection closed inside a chunked body.");
                    var semicolon = sizeLine.IndexOf(';');
                    if (semicolon >= 0) sizeLine = sizeLine.Substring(0, semicolon);
                    if (!long.TryParse(sizeLine.Trim(), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out var size) || size < 0)
                        throw new HttpParseException(400, "Malformed chunk size.");
                    if (size == 0) break;
                    if (body.Length + size > MaxBodyLength) throw new HttpParseException(413, "Request body too large.");
                    await connection.CopyExactAsync(body, size).ConfigureAwait(false);
                    var crlf = await connection.ReadLineAsync(MaxLineLength).ConfigureAwait(false);
                    if (crlf == null || crlf.Length != 0) throw new HttpParseException(400, "Malformed chunk.");
                }

                // trailer headers (ignored) up to the empty line
                while (true)
                {
                    var trailer = await connection.ReadLineAsync(MaxLineLength).ConfigureAwait(false);
                    if (trailer == null || trailer.Length == 0) break;
                }
            }
            else if (length > 0)
            {
                await connection.CopyExactAsync(body, length).ConfigureAwait(false);
            }

            body.Position = 0;
            ContentLength64 = body.Length;
            InputStream = body;
        }

        internal static bool HasToken(string headerValue, string token)
        {
            foreach (var part in headerValue.Split(','))
            {
                if (string.Equals(part.Trim(), token, StringComparison.OrdinalIgnoreCase)) return true;
            }

            return false;
        }

        private static NameValueCollection ParseQuery(string query)
        {
            var result = new NameValueCollection(StringComparer.OrdinalIgnoreCase);
            if (string.IsNullOrEmpty(query)) return result;
            foreach (var pair in query.Split('&'))
            {
                if (pair.Length == 0) continue;
                var equals = pair.IndexOf('=');
                var key = Unescape(equals < 0 ? pair : pair.Substring(0, equals), true);
                var value = equals < 0 ? string.Empty : Unescape(pair.Substring(equals + 1), true);
                result.Add(key, value);
            }

            return result;
        }

        /// <summary>Percent-decodes as UTF-8 ('+' means space in query strings).</summary>
        private static string Unescape(string text, bool plusIsSpace)
        {
            if (plusIsSpace) text = text.Replace('+', ' ');
            try
            {
                return Uri.UnescapeDataString(text);
            }
            catch (Exception)
            {
                return text;
            }
        }
    }
}
