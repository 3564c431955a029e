/*
 * Reads and writes issued-document records and their linked customer rows, using the
 * UBE_Documents, UBE_IssuedDocuments and UBE_IssuedDocumentCustomer tables, with every query sent
 * through QueryFactory. Issuing a document takes two steps in order. First, GetIssuedDocumentNo
 * works out the next number for a document and year. Then InsertUBEIssuedDocumentAndCustomer
 * writes the issued row, followed by its customer row keyed by the id the first insert returns.
 * GetIssuedDocumentNo joins the customer table and PATIENT, so it counts only issued rows that
 * already have a matching customer. Where the SQL dialects differ,
 * ConnectionStringFactory.UsingPostgreSql picks the text.
 */
namespace Alromex.Framework.Dao.Dapper.Repository;
using System;
using System.Collections.Generic;
using Alromex.Framework.Common.Global.Helper;
using Alromex.Framework.Common.Global.Util;
using global::Dapper;
using System.Linq;
using Alromex.Framework.Common.Global.CommonType;
using Alromex.Framework.Common.Global.Constant;
using Alromex.Framework.Common.Global.Enums;
using Alromex.Framework.Dao.DataBase;
using Alromex.Framework.Dao.Dapper.Factory;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository;
using System.Data.SqlClient;


public class UBEDocumentDao : IUBEDocumentDao
  {
    public UBEDocument GetUBEDocument(int documentId)
    {
      Dictionary<string, object> param = new Dictionary<string, object>()
      {
        ["@ID"] = documentId
      };
      // Returns null when no document has that id.
      return QueryFactory.Get<UBEDocument>("\r\nSELECT *\r\nFROM UBE_Documents\r\nWHERE documentId=@ID\r\n", param).FirstOrDefault<UBEDocument>();
    }

    public UBEIssuedDocument? GetIssuedDocument(int id)
    {
      return QueryFactory.Get<UBEIssuedDocument>(string.Format("\r\nSELECT *\r\nFROM UBE_IssuedDocuments\r\nWHERE IssuedDocumentsID = {0}\r\n", id)).FirstOrDefault<UBEIssuedDocument>();
    }

    public IEnumerable<UBEIssuedDocument> GetIssuedDocuments(
      int[] ids)
    {
      // An empty id array returns null rather than an empty sequence, so callers must check for
      // null. Otherwise rows come back with the highest id first; for example {3, 10, 7} builds IN
      // (3,10,7) and yields 10, 7, 3.
      return ids.Length == 0 ? null : QueryFactory.Get<UBEIssuedDocument>("\r\nSELECT *\r\nFROM UBE_IssuedDocuments\r\nWHERE IssuedDocumentsID IN (" + string.Join<int>(",", ids) + ")\r\nORDER BY IssuedDocumentsID DESC\r\n");
    }

    public bool UpdateUBEIssuedDocumentState(
      int id,
      ConsentWaitingState state)
    {
      // Only Waiting and Completed are accepted; any other state returns false without touching the
      // database.
      if (!ObjectHelper.In(state, new object[2]
      {
        ConsentWaitingState.Waiting,
        ConsentWaitingState.Completed
      }))
        return false;
      // CreateDatetime is overwritten with the current local time, which goes into the SQL text as
      // a quoted literal rather than as a parameter.
      string sql = "\r\nUPDATE UBE_IssuedDocuments\r\nSET\r\n    DataFormat = @DATAFORMAT,\r\n    CreateDatetime = " + DateTime.Now.QuotedString(true) + "\r\nWHERE\r\n    IssuedDocumentsID = @ID\r\n";
      Dictionary<string, object> param = new Dictionary<string, object>()
      {
        ["@DATAFORMAT"] = state == ConsentWaitingState.Completed ? "pdf" : "temp",
        ["@ID"] = id
      };
      return QueryFactory.Execute(sql, param);
    }

    public void DeleteIssuedDocument(int issuedDocumentId)
    {
      QueryFactory.Execute(string.Format("\r\nDELETE FROM UBE_IssuedDocuments WHERE IssuedDocumentsID = {0}\r\n", issuedDocumentId));
    }

    public IEnumerable<UBEIssuedDocumentCustomer> GetIssuedDocumentCustomer(
      string? cno,
      int documentId)
    {
      Dictionary<string, object> param = new Dictionary<string, object>()
      {
        ["@CNO"] = cno
      };
      // The customer number is bound as a parameter, while the document id is formatted straight
      // into the SQL text.
      return QueryFactory.Get<UBEIssuedDocumentCustomer>(string.Format("\r\nSELECT *\r\nFROM UBE_IssuedDocumentCustomer\r\nWHERE CustomerNumber = @CNO\r\nAND DocumentID = {0}\r\n", documentId), param);
    }

    public void DeleteIssuedDocumentCustomer(int issuedDocumentId)
    {
      // Deletes the customer rows by IssuedDocumentsID, the same key DeleteIssuedDocument uses on
      // the parent table.
      QueryFactory.Execute(string.Format("\r\nDELETE FROM UBE_IssuedDocumentCustomer WHERE IssuedDocumentsID = {0}\r\n", issuedDocumentId));
    }

    public int GetIssuedDocumentNo(int documentId, int year)
    {
      // The result is the largest purely numeric IssuedDocumentNo for this document and year, plus
      // one, or 1 when there is none. Non-numeric numbers are filtered out, by the regex ^\d+$ on
      // PostgreSQL and by ISNUMERIC on SQL Server. For example, existing numbers "3", "7" and "A1"
      // give a maximum of 7, so the result is 8.
      return QueryFactory.Get<int>(ConnectionStringFactory.UsingPostgreSql ? string.Format("\r\nSELECT\r\n  coalesce(max(CAST(ID.IssuedDocumentNo AS integer)), 0) + 1 as IssuedDocumentNo\r\nFROM UBE_IssuedDocuments ID\r\n      INNER JOIN UBE_IssuedDocumentCustomer IDC\r\nON ID.IssuedDocumentsID = IDC.IssuedDocumentsID\r\n      INNER JOIN PATIENT P\r\nON IDC.CustomerNumber = P.CNO\r\nWHERE\r\n  ID.DocumentID = '{0}'\r\n  AND Year(ID.CreateDatetime) = '{1}'\r\n  AND ID.IssuedDocumentNo ~ '^\\d+$'\r\n", documentId, year) : string.Format("\r\nSELECT\r\n  ISNULL(MAX(CONVERT(INT, ID.IssuedDocumentNo)), 0) + 1 AS IssuedDocumentNo\r\nFROM UBE_IssuedDocuments ID\r\nINNER JOIN UBE_IssuedDocumentCustomer IDC\r\n  ON ID.IssuedDocumentsID = IDC.IssuedDocumentsID\r\nINNER JOIN PATIENT P\r\n  ON IDC.CustomerNumber = P.CNO\r\nWHERE\r\n  ID.DocumentID = '{0}'\r\n  AND YEAR(ID.CreateDatetime) = '{1}'\r\n  AND ISNUMERIC(ID.IssuedDocumentNo) = 1;\r\n", documentId, year)).FirstOrDefault<int>();
    }

    public int InsertUBEIssuedDocumentAndCustomer(
      UBEDocumentInsertModel document)
    {
      Dictionary<string, object> documentParam = new Dictionary<string, object>()
      {
        ["@ISSUEDDOCUMENTNO"] = document.IssuedDocumentNo,
        ["@USERID"] = document.UserId,
        ["@TITLE"] = document.Title,
        ["@DOCUMENTSAVEDPATH"] = document.UBRSPath
      };
      // The issued row always gets ServiceOwner 'mconsent' and DataFormat 'ubdoc'. The value this
      // Execute overload returns when asked for the issueddocumentsid column is used as the new
      // row's id.
      int issuedDocumentId = QueryFactory.Execute(string.Format("\r\nINSERT INTO UBE_IssuedDocuments (\r\n    DocumentID,\r\n    IssuedDocumentNo,\r\n    UserID,\r\n    Title,\r\n    DocumentSavedPath,\r\n    ServiceOwner,\r\n    DataFormat\r\n)\r\nVALUES (\r\n    {0},\r\n    @ISSUEDDOCUMENTNO,\r\n    @USERID,\r\n    @TITLE,\r\n    @DOCUMENTSAVEDPATH,\r\n    'mconsent',\r\n    'ubdoc'\r\n);\r\n", document.DocumentId), "issueddocumentsid", documentParam);
      // A non-positive id counts as a failed insert, so the customer row is not written.
      if (issuedDocumentId <= 0)
        return -1;
      Dictionary<string, object> customerParam = new Dictionary<string, object>()
      {
        ["@ISSUEDDOCUMENTNO"] = document.IssuedDocumentNo,
        ["@CUSTOMERNUMBER"] = document.Cno,
        ["@CUSTOMERNAME"] = document.PatientName
      };
      // The customer row repeats DocumentID and IssuedDocumentNo from the issued row. The method
      // returns -1 if this insert reports zero or less, and otherwise the new issued-document id.
      return QueryFactory.Execute(string.Format("\r\nINSERT INTO UBE_IssuedDocumentCustomer (\r\n    IssuedDocumentsID,\r\n    DocumentID,\r\n    IssuedDocumentNo,\r\n    CustomerNumber,\r\n    CustomerName\r\n)\r\nVALUES (\r\n    {0},\r\n    {1},\r\n    @ISSUEDDOCUMENTNO,\r\n    @CUSTOMERNUMBER,\r\n    @CUSTOMERNAME\r\n);\r\n", issuedDocumentId, document.DocumentId), null, customerParam) <= 0 ? -1 : issuedDocumentId;
    }
  }
