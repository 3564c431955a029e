using System;

namespace Alromex.Framework.Business.Common.Model.APIs
{
    /// <summary>
    /// An earlier version of a document. The FileHistory column keeps a JSON list of these with
    /// plain file-store paths; the API gives the paths encrypted.
    /// </summary>
    public class PenChartDocumentHistory
    {
        public int version { get; set; }
        public string pdf_name { get; set; }
        public string pdf_path { get; set; }
        public string thumbnail_path { get; set; }
        public PenChartDocumentFile file_info { get; set; }
        public string user_id { get; set; }
        public DateTime updated_at { get; set; }
    }
}
