/*
 * Gathers the fields for inserting one issued document: its two ids, the user, a title, a UBRS
 * path, and the patient's Cno and name.
 */
namespace Alromex.Framework.Common.Global.CommonType
{
    public class UBEDocumentInsertModel
    {
        public int DocumentId { get; set; }
        public int IssuedDocumentNo { get; set; }
        public string UserId { get; set; }
        public string Title { get; set; }
        public string UBRSPath { get; set; }
        public string Cno { get; set; }
        public string PatientName { get; set; }
    }
}
