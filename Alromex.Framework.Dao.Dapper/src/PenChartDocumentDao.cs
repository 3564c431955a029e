/*
 * Reads and writes PenChartDocument rows through the static QueryFactory helpers, with both
 * synchronous and async forms. Deletion is soft: the delete methods set DELETED = 1, and every
 * read here filters on Deleted = 0, so flagged rows drop out of results. Values reach the SQL
 * either as named parameters in a dictionary or inlined through GlobalUtil.QuotedString. The
 * Modifying and ModifyingUserID columns act as an edit flag that marks who is currently changing a
 * document.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Alromex.Framework.Common;
using Alromex.Framework.Common.Global.CommonType;
using Alromex.Framework.Common.Global.Enums;
using Alromex.Framework.Common.Global.Util;
using Alromex.Framework.Dao.Dapper.Factory;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository;
using Newtonsoft.Json;


namespace Alromex.Framework.Dao.Dapper.Repository
{
    public class PenChartDocumentDao : IPenChartDocumentDao
    {
        public IEnumerable<PenChartDocument> GetAll()
        {
            // Returns only rows that are not soft-deleted, with no ORDER BY, so row order is
            // whatever the database returns.
            return QueryFactory.Get<PenChartDocument>("SELECT * FROM PenChartDocument WHERE Deleted = 0");
        }

        public async Task<PenChartDocument> GetPenChartDocumentAsync(int id)
        {
            // The id is inlined as a number. A missing id, or a row whose DELETED is 1, gives an
            // empty result, so FirstOrDefault returns null.
            string query = $@"
SELECT *
FROM PenChartDocument
WHERE ID = {id}
AND DELETED = 0
;
";
            return (await QueryFactory.GetAsync<PenChartDocument>(query)).FirstOrDefault();
        }

        public async Task<IEnumerable<PenChartDocument>> GetPatientPenChartDocumentAsync(string patientNumber, DocumentType documentType)
        {
            // DocumentType.전체 picks the query without the Type condition and returns every live
            // document for the patient. Any other value adds AND Type = @Type.
            string query = documentType == DocumentType.전체 ? $@"
SELECT *
FROM PenChartDocument
WHERE PatientNumber = @PatientNumber
AND DELETED = 0
;
" : $@"
SELECT *
FROM PenChartDocument
WHERE PatientNumber = @PatientNumber
AND Type = @Type
AND DELETED = 0
;
";
            var parameters = new Dictionary<string, dynamic>
            {
                { "@PatientNumber", patientNumber }   
            };
            // @Type is added only for the second query, so the parameters always match the
            // placeholders. The enum goes through TypeValue.DocumentTypeName, so Type is compared
            // against that mapped name rather than the enum's number.
            if (documentType !=DocumentType.전체)
                 parameters.Add("@Type", TypeValue.DocumentTypeName[documentType]);

            return await QueryFactory.GetAsync<PenChartDocument>(query,parameters);
        }

        /// <summary>
        /// Flags the row instead of removing it, so GetPenChartDocumentAsync and Get stop finding
        /// it. The WHERE has no Deleted = 0 condition, so an already flagged row still matches.
        /// </summary>
        public async Task<int> DeleteAsync(int id )
        {
            string query = $@"
UPDATE PenChartDocument
SET
    DELETED = 1
WHERE
    ID = {id}
";

            return await QueryFactory.ExecuteAsync(query);
        }

        /// <summary>
        /// Flags every document for the patient that has the given type. It uses the same
        /// TypeValue.DocumentTypeName mapping as the read filter, so it matches the stored values.
        /// </summary>
        public async Task<int> DeletePatientPenChartAsync(string patientNumber, DocumentType documentType)
        {
            string query = $@"
UPDATE PenChartDocument
SET
    DELETED = 1
WHERE
    PatientNumber = {GlobalUtil.QuotedString(patientNumber)}
AND
    Type = {GlobalUtil.QuotedString(TypeValue.DocumentTypeName[documentType])}
";
            return await QueryFactory.ExecuteAsync(query);
        }

        /// <summary>
        /// Writes only the creation columns. Modifying, ModifyingUserID, Version,
        /// LastModifiedUserID, FileHistory and Deleted are left to the table defaults. The reads
        /// here find the new row only if the Deleted default is 0. Like Insert, it passes "ID" to
        /// ExecuteAsync.
        /// </summary>
        public async Task<int> InsertAsync(PenChartDocument penChartDocument)
        {
            string query = $@"
INSERT INTO PenChartDocument (
    Type,
    PatientNumber,
    Thumbnail,
    PdfName,
    FileInfo,
    SampleDocID,
    CreatedUserID,
    PdfLocation,
    Attachments,
    UpdatedAt
)
VALUES (
{GlobalUtil.QuotedString(penChartDocument.Type)},
{GlobalUtil.QuotedString(penChartDocument.PatientNumber)},
{GlobalUtil.QuotedString(penChartDocument.Thumbnail)},
{GlobalUtil.QuotedString(penChartDocument.PdfName)},
{GlobalUtil.QuotedString(penChartDocument.FileInfo)},
{GlobalUtil.QuotedString(penChartDocument.SampleDocID)},
{GlobalUtil.QuotedString(penChartDocument.CreatedUserID)},
{GlobalUtil.QuotedString(penChartDocument.PdfLocation)},
{GlobalUtil.QuotedString(penChartDocument.Attachments)},
{GlobalUtil.QuotedString(penChartDocument.UpdatedAt, true)}
);";

            return await QueryFactory.ExecuteAsync(query, "ID");
        }

        public async Task<bool> UpdateDocumentNameAsync(int documentId, string userId,string documentName)
        {
            var dictionary = new Dictionary<string, dynamic>()
            {
                { "@PdfName",documentName },
                { "@LastModifiedUserID",userId },
                { "@Id",documentId },
            };

            string query = $@"
UPDATE PenChartDocument
SET
    PdfName = @PdfName,
    LastModifiedUserID = @LastModifiedUserID
WHERE
    ID = @Id
";
            return await QueryFactory.ExecuteAsync(query,dictionary);
        }

        /// <summary>
        /// Sets or clears the edit flag. When isModifying is false, the user column is written as
        /// null, so no stale user is kept. For example, (7, false, "u1") writes Modifying = 0 and
        /// ModifyingUserID = null for ID 7.
        /// </summary>
        public async Task<bool> UpdateModifyModeAsync(int documentId, bool isModifying, string modifyingUserID)
        {
            var dictionary = new Dictionary<string, dynamic>()
            {
                { "@Modifying",isModifying ? 1 : 0 },
                { "@ModifyingUserID",isModifying ? modifyingUserID : null },
                { "@ID",documentId },
            };

            string query = $@"
UPDATE PenChartDocument
SET
    Modifying = @Modifying,
    ModifyingUserID = @ModifyingUserID
WHERE
    ID = @ID
";
            return await QueryFactory.ExecuteAsync(query,dictionary);
        }

        /// <summary>
        /// Synchronous twin of GetPenChartDocumentAsync, with the same filter and a null result
        /// when no row matches.
        /// </summary>
        public PenChartDocument Get(int id)
        {
            string query = $@"
SELECT *
FROM PenChartDocument
WHERE ID = {id}
AND DELETED = 0
;
";
            return QueryFactory.Get<PenChartDocument>(query).FirstOrDefault();
        }
        /// <summary>
        /// Unlike InsertAsync, this also writes Modifying (as 1 or 0) and ModifyingUserID from the
        /// model, so a document can be created already flagged as being edited.
        /// </summary>
        public int Insert(PenChartDocument penChartDocument)
        {
            string query = $@"
INSERT INTO PenChartDocument (
    Type,
    PatientNumber,
    Thumbnail,
    PdfName,
    FileInfo,
    SampleDocID,
    CreatedUserID,
    Modifying,
    ModifyingUserID,
    PdfLocation,
    Attachments,
    UpdatedAt
)
VALUES (
{GlobalUtil.QuotedString(penChartDocument.Type)},
{GlobalUtil.QuotedString(penChartDocument.PatientNumber)},
{GlobalUtil.QuotedString(penChartDocument.Thumbnail)},
{GlobalUtil.QuotedString(penChartDocument.PdfName)},
{GlobalUtil.QuotedString(penChartDocument.FileInfo)},
{GlobalUtil.QuotedString(penChartDocument.SampleDocID)},
{GlobalUtil.QuotedString(penChartDocument.CreatedUserID)},
{GlobalUtil.QuotedString(penChartDocument.Modifying?1:0)},
{GlobalUtil.QuotedString(penChartDocument.ModifyingUserID)},
{GlobalUtil.QuotedString(penChartDocument.PdfLocation)},
{GlobalUtil.QuotedString(penChartDocument.Attachments)},
{GlobalUtil.QuotedString(penChartDocument.UpdatedAt, true)}
);";

            return QueryFactory.Execute(query, "ID");
        }

        /// <summary>
        /// Overwrites the editable columns of the row whose ID matches the model's Id, including
        /// Deleted. A model with Deleted = false therefore revives a soft-deleted row. Type,
        /// PatientNumber and CreatedUserID are not touched. testMode only logs the model as JSON
        /// before the write.
        /// </summary>
        public int Update(PenChartDocument penChartDocument, bool testMode)
        {

            if (testMode)
                LogService.Instance.Info("[Update] " + JsonConvert.SerializeObject(penChartDocument));

            string query = $@"
UPDATE PenChartDocument
SET
    Version = {GlobalUtil.QuotedString(penChartDocument.Version)},
    Modifying = {GlobalUtil.QuotedString(penChartDocument.Modifying ? 1 : 0)},
    ModifyingUserID = {GlobalUtil.QuotedString(penChartDocument.ModifyingUserID)},
    Deleted = {GlobalUtil.QuotedString(penChartDocument.Deleted ? 1 : 0)},
    FileInfo = {GlobalUtil.QuotedString(penChartDocument.FileInfo)},
    Thumbnail = {GlobalUtil.QuotedString(penChartDocument.Thumbnail)},
    PdfName = {GlobalUtil.QuotedString(penChartDocument.PdfName)},
    UpdatedAt = {GlobalUtil.QuotedString(penChartDocument.UpdatedAt, true)},
    SampleDocID = {GlobalUtil.QuotedString(penChartDocument.SampleDocID)},
    LastModifiedUserID = {GlobalUtil.QuotedString(penChartDocument.LastModifiedUserID)},
    PdfLocation = {GlobalUtil.QuotedString(penChartDocument.PdfLocation)},
    Attachments = {GlobalUtil.QuotedString(penChartDocument.Attachments)},
    FileHistory = {GlobalUtil.QuotedString(penChartDocument.FileHistory)}
WHERE
    ID = {GlobalUtil.QuotedString(penChartDocument.Id)}
";
            return QueryFactory.Execute(query);
        }

        /// <summary>
        /// Synchronous counterpart of UpdateDocumentNameAsync that inlines the values and returns
        /// the int from QueryFactory.Execute.
        /// </summary>
        public int UpdateDocumentName(int documentId, string userId, string documentName)
        {
            string query = $@"
UPDATE PenChartDocument
SET
    PdfName = {GlobalUtil.QuotedString(documentName)},
    LastModifiedUserID = {GlobalUtil.QuotedString(userId)}
WHERE
    ID = {GlobalUtil.QuotedString(documentId)}
";
            return QueryFactory.Execute(query);
        }
    }
}
