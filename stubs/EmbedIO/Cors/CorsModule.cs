// Stand-in for the EmbedIO web server library (not served for net48): CorsModule(baseRoute). Under its base route it
// adds CORS headers (any origin) to every response and answers OPTIONS preflight requests itself (204); other
// requests go on to the next module.
using System;
using System.Threading.Tasks;
using EmbedIO.Internal;

namespace EmbedIO.Cors
{
    public class CorsModule : IWebModule
    {
        private const string AllowedMethods = "GET, POST, PUT, DELETE, OPTIONS";
        private const string ExposedHeaders = "Authorization, Token, Content-Disposition, Server";

        public CorsModule(string baseRoute)
        {
            BaseRoute = RouteMatcher.Normalize(baseRoute);
        }

        public string BaseRoute { get; }

        public bool IsFinalHandler => false;

        public Task HandleRequestAsync(IHttpContext context)
        {
            var request = context.Request;
            var response = context.Response;
            var origin = request.Headers["Origin"];
            response.Headers["Access-Control-Allow-Origin"] = string.IsNullOrEmpty(origin) ? "*" : origin;
            if (!string.IsNullOrEmpty(origin)) response.Headers["Vary"] = "Origin";
            response.Headers["Access-Control-Expose-Headers"] = ExposedHeaders;

            if (!string.Equals(request.HttpMethod, "OPTIONS", StringComparison.OrdinalIgnoreCase))
                return Task.CompletedTask;

            var requestedHeaders = request.Headers["Access-Control-Request-Headers"];
            response.Headers["Access-Control-Allow-Methods"] = AllowedMethods;
            response.Headers["Access-Control-Allow-Headers"] = string.IsNullOrEmpty(requestedHeaders) ? "*" : requestedHeaders;
            response.Headers["Access-Control-Max-Age"] = "86400";
            response.StatusCode = 204;
            context.OpenResponseStream().Dispose();
            return Task.CompletedTask;
        }
    }
}
