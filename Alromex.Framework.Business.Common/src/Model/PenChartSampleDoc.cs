using System;
using Alromex.Framework.Common.Global.Enums;

namespace Alromex.Framework.Business.Common.Model
{
    /// <summary>
    /// A sample document (a blank chart or consent form) that documents are made from.
    /// </summary>
    public class PenChartSampleDoc
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public int Version { get; set; }
        /// <summary>
        /// FilePath and ThumbnailPath are file-store paths encrypted with CryptUtil.
        /// </summary>
        public string FilePath { get; set; }
        public int PageCount { get; set; }
        public string UserId { get; set; }
        public DateTime CreatedAt { get; set; }
        public DateTime UpdatedAt { get; set; }
        public string ModifiedUserId { get; set; }
        public DocumentType Type { get; set; }
        public string FileInfo { get; set; }
        public string ThumbnailPath { get; set; }
    }
}
