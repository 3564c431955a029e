/*
 * Reads UBEDocument definitions and the documents issued from them, along with their customers. It
 * implements none of the base interfaces, so it cannot be held as an IDao. Insertion takes one
 * UBEDocumentInsertModel, while the issued document and its customers are deleted by two separate
 * calls keyed by the issued document id.
 */
namespace Alromex.Framework.Dao.Repository
{
    using System.Collections.Generic;

    using Alromex.Framework.Common.Global.CommonType;
    using Alromex.Framework.Common.Global.Enums;
    using Alromex.Framework.Dao.Model;

    public interface IUBEDocumentDao
    {
        UBEDocument GetUBEDocument(int documentId);

        int GetIssuedDocumentNo(int documentId, int year);

        IEnumerable<UBEIssuedDocumentCustomer> GetIssuedDocumentCustomer(string cno, int documentId);

        UBEIssuedDocument GetIssuedDocument(int id);

        IEnumerable<UBEIssuedDocument> GetIssuedDocuments(int[] ids);

        int InsertUBEIssuedDocumentAndCustomer(UBEDocumentInsertModel document);

        bool UpdateUBEIssuedDocumentState(int id, ConsentWaitingState state);

        void DeleteIssuedDocument(int issuedDocumentId);

        void DeleteIssuedDocumentCustomer(int issuedDocumentId);
    }
}
