/*
 * Holds one document record with a Version number, editing and deletion flags, file and PDF
 * references, and creation and update stamps, with no logic.
 */
using System;

namespace Alromex.Framework.Dao.Model
{
    public class PenChartDocument
    {
        public int Id { get; set; }

        public string Type { get; set; }

        public string PatientNumber { get; set; }

        public int Version { get; set; }

        /// <summary>
        /// Modifying and ModifyingUserID are set independently, so nothing here clears the user
        /// when Modifying becomes false.
        /// </summary>
        public bool Modifying { get; set; }

        public string ModifyingUserID { get; set; }

        public bool Deleted { get; set; }

        public string FileInfo { get; set; }

        public string Thumbnail { get; set; }

        public string PdfName { get; set; }

        public DateTime CreatedAt { get; set; }

        public DateTime UpdatedAt { get; set; }

        public int SampleDocID { get; set; }

        public string LastModifiedUserID { get; set; }

        public string CreatedUserID { get; set; }

        public string PdfLocation { get; set; }

        /// <summary>
        /// Attachments and FileHistory are plain strings, so callers must parse any structure they
        /// hold.
        /// </summary>
        public string Attachments { get; set; }

        public string FileHistory { get; set; }
    }
}
