/*
 * Holds one sample document record with a string Id, int Version and PageCount, file and thumbnail
 * paths, and audit fields, with no logic.
 */
using System;

namespace Alromex.Framework.Dao.Model
{
    public class PenChartSampleDoc
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public int Version { get; set; }

        public string FilePath { get; set; }

        /// <summary>
        /// PageCount is stored, not read from FilePath, so it can fall out of step with the file if
        /// one changes without the other.
        /// </summary>
        public int PageCount { get; set; }

        public string UserId { get; set; }

        public DateTime CreatedAt { get; set; }

        public DateTime UpdatedAt { get; set; }

        public string ModifiedUserId { get; set; }

        public bool IsDeleted { get; set; }

        public string Type { get; set; }

        public string FileInfo { get; set; }

        public string ThumbnailPath { get; set; }
    }
}
