namespace Alromex.Framework.Business.Common.Model.APIs
{
    /// <summary>
    /// A file attached to a document. The Attachments column keeps a JSON list of these with plain
    /// file-store paths; the API gives the paths encrypted.
    /// </summary>
    public class PenChartDocumentAttachment
    {
        public string name { get; set; }
        public string path { get; set; }
    }
}
