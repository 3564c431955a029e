// Stand-in for the EmbedIO web server library (not served for net48): matching a module's base route against
// a request path and computing IHttpContext.RequestedPath.
using System;

namespace EmbedIO.Internal
{
    internal static class RouteMatcher
    {
        public static string Normalize(string baseRoute)
        {
            if (string.IsNullOrEmpty(baseRoute)) return "/";
            return baseRoute.StartsWith("/", StringComparison.Ordinal) ? baseRoute : "/" + baseRoute;
        }

        /// <summary>
        /// "/" matches everything. "/a/b/" matches "/a/b", "/a/b/" and everything below, with RequestedPath the
        /// rest ("/a/b/c/d" gives "/c/d"). "/a/b" (no trailing slash) matches "/a/b" and "/a/b/" only, with
        /// RequestedPath "/".
        /// </summary>
        public static bool TryMatch(string baseRoute, string path, out string requestedPath)
        {
            requestedPath = null;
            baseRoute = Normalize(baseRoute);
            if (string.IsNullOrEmpty(path)) path = "/";

            if (baseRoute == "/")
            {
                requestedPath = path;
                return true;
            }

            var bare = baseRoute.TrimEnd('/');
            if (path == bare || path == bare + "/")
            {
                requestedPath = "/";
                return true;
            }

            if (baseRoute.EndsWith("/", StringComparison.Ordinal) && path.StartsWith(baseRoute, StringComparison.Ordinal))
            {
                requestedPath = "/" + path.Substring(baseRoute.Length);
                return true;
            }

            return false;
        }
    }
}
