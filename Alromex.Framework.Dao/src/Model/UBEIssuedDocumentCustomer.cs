namespace Alromex.Framework.Dao.Model
{
    /// <summary>
    /// The customer an issued document was made for.
    /// </summary>
    public class UBEIssuedDocumentCustomer
    {
        public int IssuedDocumentsID { get; set; }
        public int DocumentID { get; set; }
        public string IssuedDocumentNo { get; set; }
        public string CustomerNumber { get; set; }
        public string CustomerName { get; set; }
    }
}
