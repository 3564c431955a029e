namespace Alromex.Framework.Business.Common.Model.APIs
{
    /// <summary>
    /// What is known of a document's PDF; kept as JSON in the FileInfo column.
    /// </summary>
    public class PenChartDocumentFile
    {
        public string file_name { get; set; }
        public long size { get; set; }
        public int page_count { get; set; }
    }
}
