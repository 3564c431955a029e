// Stand-in for the EmbedIO web server library (not served for net48): the IHttpContext extension methods the
// controllers call (SendDataAsync, GetRequestDataAsync<T>, GetRequestBodyAsStringAsync, OpenResponseStream).
using System;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using EmbedIO.Internal;
using Newtonsoft.Json;

namespace EmbedIO
{
    public static class HttpContextExtensions
    {
        /// <summary>
        /// Sends data as the JSON body (Newtonsoft.Json, property names as declared) with the current status code and
        /// completes the response. The work is done before this returns (the returned task is already complete), so
        /// it takes effect even when nobody awaits it. Does nothing if a body was already sent.
        /// </summary>
        public static Task SendDataAsync(this IHttpContext context, object data)
        {
            if (context == null) throw new ArgumentNullException(nameof(context));
            if (context is HttpContextImpl impl)
            {
                impl.SendJson(data);
            }
            else
            {
                context.Response.ContentType = JsonBody.ContentType;
                using (var stream = context.Response.OutputStream)
                {
                    var bytes = JsonBody.Serialize(data, context.Response.StatusCode);
                    stream.Write(bytes, 0, bytes.Length);
                }
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Reads the request body (any method, DELETE included) as JSON into T; property names match
        /// case-insensitively. An empty body gives default(T); malformed JSON is an HttpException 400.
        /// </summary>
        public static async Task<T> GetRequestDataAsync<T>(this IHttpContext context)
        {
            var text = await context.GetRequestBodyAsStringAsync().ConfigureAwait(false);
            if (string.IsNullOrWhiteSpace(text)) return default;
            try
            {
                return JsonConvert.DeserializeObject<T>(text);
            }
            catch (JsonException ex)
            {
                throw HttpException.BadRequest("Malformed JSON request body: " + ex.Message);
            }
        }

        /// <summary>Reads the whole request body as text (charset from Content-Type, else UTF-8).</summary>
        public static Task<string> GetRequestBodyAsStringAsync(this IHttpContext context)
        {
            if (context == null) throw new ArgumentNullException(nameof(context));
            var stream = context.Request.InputStream;
            if (stream == null) return Task.FromResult(string.Empty);
            if (stream.CanSeek) stream.Position = 0;
            using (var reader = new StreamReader(stream, GetEncoding(context.Request.ContentType), true, 4096, true))
            {
                return Task.FromResult(reader.ReadToEnd());
            }
        }

        /// <summary>
        /// Opens the response body for writing (set ContentType and headers first). Disposing the stream completes
        /// the response. If a body was already sent, the returned stream discards what is written.
        /// </summary>
        public static Stream OpenResponseStream(this IHttpContext context)
        {
            if (context == null) throw new ArgumentNullException(nameof(context));
            return context is HttpContextImpl impl ? impl.ResponseImpl.OpenBodyStream() : context.Response.OutputStream;
        }

        private static Encoding GetEncoding(string contentType)
        {
            if (string.IsNullOrEmpty(contentType)) return Encoding.UTF8;
            foreach (var part in contentType.Split(';'))
            {
                var item = part.Trim();
                if (!item.StartsWith("charset=", StringComparison.OrdinalIgnoreCase)) continue;
                try
                {
                    return Encoding.GetEncoding(item.Substring(8).Trim('"', ' '));
                }
                catch (ArgumentException)
                {
                    return Encoding.UTF8;
                }
            }

            return Encoding.UTF8;
        }
    }
}
