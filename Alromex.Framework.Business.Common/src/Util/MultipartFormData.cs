/*
 * Parse buffers the whole stream into a byte array, then walks it with IndexOf. Each part runs
 * from just after one delimiter to the next, and its headers end at the first blank line. Add
 * decodes those headers as UTF-8 and, through Parameter, files the part under its
 * Content-Disposition name. The request's own Content-Type header is never consulted.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Alromex.Framework.Business.Common.Util
{
    /// <summary>
    /// A multipart/form-data request body read from its stream alone: the boundary is the body's
    /// first line. Text parts become Fields, parts with a file name become Files; a body that is
    /// not multipart reads as null.
    /// </summary>
    public class MultipartFormData
    {
        /// <summary>
        /// Names are case-insensitive, and a repeated text field keeps its last value, since Add
        /// overwrites.
        /// </summary>
        public Dictionary<string, string> Fields { get; } = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// A list, so files sharing a name are all kept, in body order.
        /// </summary>
        public List<FilePart> Files { get; } = new List<FilePart>();

        public string Field(string name) => Fields.TryGetValue(name, out var value) ? value : null;

        public FilePart File(string name) => Files.FirstOrDefault(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase));

        public static MultipartFormData Parse(Stream body)
        {
            if (body == null)
            {
                return null;
            }
            byte[] data;
            using (var buffer = new MemoryStream())
            {
                // The whole body is held in memory so that parts can be sliced by index.
                body.CopyTo(buffer);
                data = buffer.ToArray();
            }

            var form = new MultipartFormData();
            var firstLineEnd = IndexOf(data, Crlf, 0);
            // Needs "--" and at least one boundary character before the first CRLF. A body
            // starting "--abc\r\n" gives firstLineEnd 5 and passes; an empty body or one without a
            // CRLF gives -1 and answers null.
            if (firstLineEnd <= 2 || data[0] != '-' || data[1] != '-')
            {
                return null;
            }
            // Later delimiters are a CRLF followed by the whole first line, e.g. "\r\n--abc". That
            // CRLF belongs to the delimiter, so part content excludes it.
            var delimiter = Concat(Crlf, data.Take(firstLineEnd).ToArray());
            var position = firstLineEnd + Crlf.Length;
            while (true)
            {
                // If either mark is missing, or the blank line falls after the next delimiter,
                // parsing stops and the parts read so far are kept.
                var headerEnd = IndexOf(data, HeaderEnd, position);
                var partEnd = IndexOf(data, delimiter, position);
                if (headerEnd < 0 || partEnd < 0 || headerEnd > partEnd)
                {
                    break;
                }
                var headers = Encoding.UTF8.GetString(data, position, headerEnd - position);
                // Content runs from after the blank line up to the delimiter's CRLF: headerEnd 40
                // and partEnd 50 give 50 - 40 - 4 = 6 bytes.
                var content = new byte[partEnd - headerEnd - HeaderEnd.Length];
                Buffer.BlockCopy(data, headerEnd + HeaderEnd.Length, content, 0, content.Length);
                form.Add(headers, content);

                // After the delimiter, "--" marks the closing boundary and ends the loop;
                // otherwise the CRLF ending the boundary line is skipped to reach the next part's
                // headers.
                position = partEnd + delimiter.Length;
                if (position + 1 < data.Length && data[position] == '-' && data[position + 1] == '-')
                {
                    break;
                }
                position += Crlf.Length;
            }
            // A valid first line with no parsable part answers an empty form, not null.
            return form;
        }

        private void Add(string headers, byte[] content)
        {
            string name = null, fileName = null, contentType = null;
            foreach (var header in headers.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                var colon = header.IndexOf(':');
                if (colon < 0) continue;
                var headerName = header.Substring(0, colon).Trim();
                var value = header.Substring(colon + 1).Trim();
                if (headerName.Equals("Content-Disposition", StringComparison.OrdinalIgnoreCase))
                {
                    name = Parameter(value, "name");
                    fileName = Parameter(value, "filename");
                }
                else if (headerName.Equals("Content-Type", StringComparison.OrdinalIgnoreCase))
                {
                    contentType = value;
                }
            }
            if (name == null) return;
            // filename decides the kind: with it, even filename="", the part is a file; without
            // it, the content is decoded as UTF-8 text.
            if (fileName == null)
            {
                Fields[name] = Encoding.UTF8.GetString(content);
            }
            else
            {
                Files.Add(new FilePart { Name = name, FileName = fileName, ContentType = contentType, Data = content });
            }
        }

        private static string Parameter(string header, string parameter)
        {
            // Skip(1) passes over the disposition type. Each remaining piece must match the
            // parameter name exactly, ignoring case, so "filename" never satisfies "name". For
            // example, 'form-data; name="photo"; filename="a.png"' gives photo and a.png, with
            // spaces and quotes removed.
            foreach (var part in header.Split(';').Skip(1))
            {
                var equals = part.IndexOf('=');
                if (equals < 0 || !part.Substring(0, equals).Trim().Equals(parameter, StringComparison.OrdinalIgnoreCase)) continue;
                return part.Substring(equals + 1).Trim().Trim('"');
            }
            return null;
        }

        private static readonly byte[] Crlf = { (byte) '\r', (byte) '\n' };

        private static readonly byte[] HeaderEnd = { (byte) '\r', (byte) '\n', (byte) '\r', (byte) '\n' };

        private static byte[] Concat(byte[] first, byte[] second) => first.Concat(second).ToArray();

        private static int IndexOf(byte[] data, byte[] pattern, int start)
        {
            for (var i = start; i <= data.Length - pattern.Length; i++)
            {
                var j = 0;
                while (j < pattern.Length && data[i + j] == pattern[j]) j++;
                if (j == pattern.Length) return i;
            }
            return -1;
        }

        public class FilePart
        {
            public string Name { get; set; }
            public string FileName { get; set; }
            public string ContentType { get; set; }
            public byte[] Data { get; set; }
        }
    }
}
