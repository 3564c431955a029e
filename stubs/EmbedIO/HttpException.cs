// Stand-in for the EmbedIO web server library (not served for net48): HttpException. Thrown from a module or a
// controller it ends the request with its status code; the body is the JSON error envelope
// {"error":{"errorCode":code,"message":text}} (plus "data" when given). Returned as a controller's result it is
// serialized as the same envelope, with whatever status the handler set.
using System;

namespace EmbedIO
{
    public class HttpException : Exception
    {
        public HttpException(int statusCode, string message = null, object data = null)
            : base(message ?? Internal.StatusText.Get(statusCode))
        {
            StatusCode = statusCode;
            DataObject = data;
        }

        public int StatusCode { get; }

        /// <summary>Optional extra data sent with the error.</summary>
        public object DataObject { get; }

        public static HttpException NotFound(string message = null, object data = null)
            => new HttpException(404, message, data);

        public static HttpException BadRequest(string message = null, object data = null)
            => new HttpException(400, message, data);
    }
}
