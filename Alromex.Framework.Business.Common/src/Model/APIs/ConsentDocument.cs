namespace Alromex.Framework.Business.Common.Model.APIs
{
    /// <summary>
    /// The document of a consent waiting entry (GET /api/consent/document, PUT /document/{waitId}):
    /// the form to sign, or the signed copy once one is issued. path is the file's path relative to
    /// the consent-form folder, encrypted with CryptUtil, for GET /api/consent/file/{path}.
    /// </summary>
    public class ConsentDocument
    {
        public int waitId { get; set; }
        public int documentId { get; set; }
        public string title { get; set; }

        /// <summary>
        /// The ConsentWaitingState of the entry.
        /// </summary>
        public int state { get; set; }

        /// <summary>
        /// 0 while no copy is issued.
        /// </summary>
        public int issuedDocumentId { get; set; }
        public string issuedDocumentNo { get; set; }
        public string path { get; set; }
    }
}
