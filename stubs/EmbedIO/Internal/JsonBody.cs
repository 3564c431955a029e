// Stand-in for the EmbedIO web server library (not served for net48): JSON for response bodies (Newtonsoft.Json,
// property names as declared) and the error envelope used for exceptions.
using System;
using System.Text;
using Newtonsoft.Json;

namespace EmbedIO.Internal
{
    internal static class JsonBody
    {
        public const string ContentType = "application/json; charset=utf-8";

        private static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
        };

        /// <summary>
        /// Serializes data. An Exception (returned rather than thrown by a handler) is never serialized by
        /// reflection: it becomes the error envelope with the given status code.
        /// </summary>
        public static byte[] Serialize(object data, int statusCode)
        {
            if (data is Exception exception) data = ErrorEnvelope(exception, statusCode);
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(data, Settings));
        }

        /// <summary>{"error":{"errorCode":N,"message":"...","data":...}}, the same shape as the project's Error DTO.</summary>
        public static object ErrorEnvelope(Exception exception, int statusCode)
        {
            if (exception is HttpException http)
            {
                return http.DataObject == null
                    ? (object)new { error = new { errorCode = http.StatusCode, message = http.Message } }
                    : new { error = new { errorCode = http.StatusCode, message = http.Message, data = http.DataObject } };
            }

            return new { error = new { errorCode = statusCode, message = exception.Message } };
        }
    }
}
