// Stand-in for the EmbedIO web server library (not served for net48): FileModule, static files from a folder.
// GET/HEAD only; "/" and folders serve index.html; content types by extension; ETag and Last-Modified with
// 304 answers to If-None-Match / If-Modified-Since; "Cache-Control: no-cache" so clients revalidate.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;
using EmbedIO.Internal;

namespace EmbedIO.Files
{
    public sealed class FileModule : IWebModule
    {
        private const long MaxCachedFileSize = 4 * 1024 * 1024;
        /// <summary>
        /// The default document is fixed to index.html in this stub, whereas EmbedIO's FileModule
        /// exposes it as a settable DefaultDocument property.
        /// </summary>
        private const string IndexFile = "index.html";

        private static readonly Dictionary<string, string> ContentTypes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            [".html"] = "text/html; charset=utf-8", [".htm"] = "text/html; charset=utf-8",
            [".css"] = "text/css; charset=utf-8", [".js"] = "application/javascript; charset=utf-8",
            [".mjs"] = "application/javascript; charset=utf-8", [".json"] = "application/json; charset=utf-8",
            [".map"] = "application/json; charset=utf-8", [".webmanifest"] = "application/manifest+json",
            [".txt"] = "text/plain; charset=utf-8", [".xml"] = "application/xml; charset=utf-8",
            [".svg"] = "image/svg+xml", [".png"] = "image/png", [".jpg"] = "image/jpeg", [".jpeg"] = "image/jpeg",
            [".gif"] = "image/gif", [".bmp"] = "image/bmp", [".ico"] = "image/x-icon", [".webp"] = "image/webp",
            [".woff"] = "font/woff", [".woff2"] = "font/woff2", [".ttf"] = "font/ttf", [".otf"] = "font/otf",
            [".eot"] = "application/vnd.ms-fontobject", [".pdf"] = "application/pdf", [".wasm"] = "application/wasm",
            [".mp3"] = "audio/mpeg", [".mp4"] = "video/mp4", [".zip"] = "application/zip",
        };

        private readonly ConcurrentDictionary<string, CachedFile> _cache = new ConcurrentDictionary<string, CachedFile>(StringComparer.Ordinal);
        private readonly string _root;

        /// <summary>
        /// This stub reads files straight from a folder path through an internal constructor,
        /// whereas EmbedIO's FileModule has a public constructor that takes a base route and an
        /// IFileProvider.
        /// </summary>
        internal FileModule(string baseRoute, string fileSystemPath, bool isImmutable)
        {
            BaseRoute = RouteMatcher.Normalize(baseRoute);
            FileSystemPath = fileSystemPath ?? throw new ArgumentNullException(nameof(fileSystemPath));
            IsImmutable = isImmutable;
            _root = Path.GetFullPath(fileSystemPath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
        }

        public string BaseRoute { get; }

        public bool IsFinalHandler => true;

        public string FileSystemPath { get; }

        /// <summary>Files do not change while the server runs: once looked up, a file's entry is not checked again.</summary>
        public bool IsImmutable { get; }

        /// <summary>Keep file contents (up to 4 MiB each) in memory.</summary>
        public bool ContentCaching { get; private set; }

        public FileModule WithContentCaching(bool value)
        {
            ContentCaching = value;
            return this;
        }

        public Task HandleRequestAsync(IHttpContext context)
        {
            var method = context.Request.HttpMethod;
            if (method != "GET" && method != "HEAD")
            {
                context.Response.Headers["Allow"] = "GET, HEAD";
                throw new HttpException(405);
            }

            var relative = context.RequestedPath ?? "/";
            var file = GetEntry(relative, out var redirectToFolder);
            if (redirectToFolder)
            {
                var query = context.Request.Url?.Query ?? string.Empty;
                var location = context.Request.Url == null ? relative + "/" : context.Request.Url.AbsolutePath + "/" + query;
                context.Response.Headers["Location"] = location;
                context.Response.StatusCode = 301;
                context.OpenResponseStream().Dispose();
                return Task.CompletedTask;
            }

            if (file == null) throw HttpException.NotFound();

            var response = context.Response;
            response.Headers["ETag"] = file.ETag;
            response.Headers["Last-Modified"] = file.LastModifiedUtc.ToString("r", CultureInfo.InvariantCulture);
            response.Headers["Cache-Control"] = "no-cache";

            if (IsNotModified(context.Request, file))
            {
                response.StatusCode = 304;
                context.OpenResponseStream().Dispose();
                return Task.CompletedTask;
            }

            // This stub always sends the whole file and ignores any Range header, whereas
            // EmbedIO's FileModule can answer a byte range with a partial-content response.
            response.ContentType = GetContentType(file.FullPath);
            var data = file.Content ?? File.ReadAllBytes(file.FullPath);
            using (var stream = context.OpenResponseStream())
            {
                stream.Write(data, 0, data.Length);
            }

            return Task.CompletedTask;
        }

        private CachedFile GetEntry(string relative, out bool redirectToFolder)
        {
            redirectToFolder = false;
            if (IsImmutable && _cache.TryGetValue(relative, out var known)) return known;

            var localRelative = relative.TrimStart('/').Replace('/', Path.DirectorySeparatorChar);
            string fullPath;
            try
            {
                fullPath = Path.GetFullPath(Path.Combine(_root, localRelative));
            }
            catch (Exception ex) when (ex is ArgumentException || ex is NotSupportedException || ex is PathTooLongException)
            {
                return null;
            }

            // never serve anything outside the folder
            var comparison = Path.DirectorySeparatorChar == '\\' ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            if (!fullPath.Equals(_root, comparison) && !fullPath.StartsWith(_root + Path.DirectorySeparatorChar, comparison))
                return null;

            if (Directory.Exists(fullPath))
            {
                if (!relative.EndsWith("/", StringComparison.Ordinal))
                {
                    redirectToFolder = true;
                    return null;
                }

                fullPath = Path.Combine(fullPath, IndexFile);
            }

            var info = new FileInfo(fullPath);
            if (!info.Exists) return null;

            var lastWrite = info.LastWriteTimeUtc;
            var lastModified = new DateTime(lastWrite.Year, lastWrite.Month, lastWrite.Day, lastWrite.Hour,
                lastWrite.Minute, lastWrite.Second, DateTimeKind.Utc);
            var etag = "\"" + lastWrite.Ticks.ToString("x", CultureInfo.InvariantCulture) + "-"
                       + info.Length.ToString("x", CultureInfo.InvariantCulture) + "\"";

            if (_cache.TryGetValue(relative, out var cached) && cached.ETag == etag) return cached;

            var entry = new CachedFile(fullPath, etag, lastModified,
                ContentCaching && info.Length <= MaxCachedFileSize ? File.ReadAllBytes(fullPath) : null);
            if (ContentCaching || IsImmutable) _cache[relative] = entry;
            return entry;
        }

        private static bool IsNotModified(IHttpRequest request, CachedFile file)
        {
            var ifNoneMatch = request.Headers["If-None-Match"];
            if (!string.IsNullOrEmpty(ifNoneMatch))
            {
                foreach (var tag in ifNoneMatch.Split(','))
                {
                    var value = tag.Trim();
                    if (value.StartsWith("W/", StringComparison.Ordinal)) value = value.Substring(2);
                    if (value == "*" || value == file.ETag) return true;
                }

                return false;
            }

            var ifModifiedSince = request.Headers["If-Modified-Since"];
            return !string.IsNullOrEmpty(ifModifiedSince)
                   && DateTime.TryParse(ifModifiedSince, CultureInfo.InvariantCulture,
                       DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out var since)
                   && file.LastModifiedUtc <= since;
        }

        private static string GetContentType(string path)
            => ContentTypes.TryGetValue(Path.GetExtension(path), out var type) ? type : "application/octet-stream";

        private sealed class CachedFile
        {
            public CachedFile(string fullPath, string etag, DateTime lastModifiedUtc, byte[] content)
            {
                FullPath = fullPath;
                ETag = etag;
                LastModifiedUtc = lastModifiedUtc;
                Content = content;
            }

            public string FullPath { get; }

            public string ETag { get; }

            public DateTime LastModifiedUtc { get; }

            public byte[] Content { get; }
        }
    }
}
