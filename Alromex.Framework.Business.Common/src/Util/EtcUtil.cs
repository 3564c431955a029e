/*
 * A fixed, read-only table from file extension to MIME type with eleven known extensions; a new
 * type needs a new entry here.
 */
using System.Collections.Generic;

namespace Alromex.Framework.Business.Common.Util
{
    public static class EtcUtil
    {
        private static readonly Dictionary<string, string> ContentTypes = new Dictionary<string, string>
        {
            [".pdf"] = "application/pdf",
            [".png"] = "image/png",
            [".jpg"] = "image/jpeg",
            [".jpeg"] = "image/jpeg",
            [".gif"] = "image/gif",
            [".bmp"] = "image/bmp",
            [".json"] = "application/json",
            [".txt"] = "text/plain",
            [".html"] = "text/html",
            [".xml"] = "application/xml",
            [".zip"] = "application/zip"
        };

        /// <summary>
        /// The content type of a file extension (with its dot), or null for an unknown one.
        /// </summary>
        public static string GetContentType(string extension)
        {
            // Table keys are lower case, so ToLowerInvariant makes the lookup case-blind: ".JPG"
            // answers "image/jpeg", while "jpg" without its dot misses and answers null.
            return extension != null && ContentTypes.TryGetValue(extension.ToLowerInvariant(), out var contentType)
                ? contentType
                : null;
        }
    }
}
