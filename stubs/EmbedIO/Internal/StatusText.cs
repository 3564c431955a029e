// Stand-in for the EmbedIO web server library (not served for net48): reason phrases for status lines.
using System.Collections.Generic;

namespace EmbedIO.Internal
{
    internal static class StatusText
    {
        private static readonly Dictionary<int, string> Texts = new Dictionary<int, string>
        {
            [100] = "Continue", [101] = "Switching Protocols",
            [200] = "OK", [201] = "Created", [202] = "Accepted", [204] = "No Content", [206] = "Partial Content",
            [301] = "Moved Permanently", [302] = "Found", [303] = "See Other", [304] = "Not Modified",
            [307] = "Temporary Redirect", [308] = "Permanent Redirect",
            [400] = "Bad Request", [401] = "Unauthorized", [403] = "Forbidden", [404] = "Not Found",
            [405] = "Method Not Allowed", [406] = "Not Acceptable", [408] = "Request Timeout", [409] = "Conflict",
            [410] = "Gone", [411] = "Length Required", [413] = "Payload Too Large", [415] = "Unsupported Media Type",
            [422] = "Unprocessable Entity", [423] = "Locked", [426] = "Upgrade Required", [429] = "Too Many Requests",
            [431] = "Request Header Fields Too Large",
            [500] = "Internal Server Error", [501] = "Not Implemented", [502] = "Bad Gateway",
            [503] = "Service Unavailable", [504] = "Gateway Timeout", [505] = "HTTP Version Not Supported",
        };

        public static string Get(int statusCode)
            => Texts.TryGetValue(statusCode, out var text) ? text : "Status " + statusCode;
    }
}
