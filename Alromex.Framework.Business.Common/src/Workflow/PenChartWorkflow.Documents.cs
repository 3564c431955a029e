/*
 * Serves the PenChartWorkflow routes for a patient's documents and for the sample documents they
 * are made from. Each public method checks its input, finds rows through the document,
 * sample-document, favorite and patient DAOs, and answers either an API model or an Error built by
 * Failure. Writes follow one path. The multipart body is parsed and its PDF checked by header.
 * DocumentStore or DocumentPutFile then writes each file locally and puts it in the file store,
 * and only after that is a row inserted or moved on with DocumentNextVersion. Every route that
 * changes an existing document first checks its edit lock (Modifying, ModifyingUserID).
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Alromex.Framework.Business.Common.Model;
using Alromex.Framework.Business.Common.Model.APIs;
using Alromex.Framework.Business.Common.Util;
using Alromex.Framework.Business.Common.Workflow.Base;
using Alromex.Framework.Common;
using Alromex.Framework.Common.Global.CommonType;
using Alromex.Framework.Common.Global.Enums;
using Alromex.Framework.Common.Global.Util;
using Alromex.Framework.Dao.Repository;
using Newtonsoft.Json;
using DocumentRow = Alromex.Framework.Dao.Model.PenChartDocument;
using SampleDocRow = Alromex.Framework.Dao.Model.PenChartSampleDoc;
using SampleDocFavoriteRow = Alromex.Framework.Dao.Model.PenChartFavoriteSampleDoc;
using GlobalConstants = Alromex.Framework.Common.Global.Constant.Constants;
using static Alromex.Framework.Business.Common.Model.APIs.Error;

namespace Alromex.Framework.Business.Common.Workflow
{
    /// <summary>
    /// Charts, consent forms and memo documents of a patient, and the sample documents they are made
    /// from. Files live in the file store under MPenChart: a document's PDF at
    /// Document/{patient}/{guid}.pdf, its thumbnail beside it as thumb_{guid}.{ext}, its attachments
    /// at Attachment/{patient}/{guid}.{ext}, a sample document's at SampleDoc/{guid}.pdf and
    /// SampleDoc/thumb_{guid}.{ext}. Each file is also kept in the local folder Files/tmp under the
    /// same relative path.
    /// Columns: PenChartDocument.PdfLocation and Thumbnail hold plain file-store paths; FileInfo a
    /// JSON PenChartDocumentFile; Attachments a JSON list of PenChartDocumentAttachment; FileHistory
    /// a JSON list of PenChartDocumentHistory (the earlier versions). PenChartSampleDoc.FilePath and
    /// ThumbnailPath hold file-store paths encrypted with CryptUtil (UcSampleDocument reads them so).
    /// PenChartFavoriteSampleDoc.SampleDoc holds the user's favorite ids as a JSON list.
    /// </summary>
    public partial class PenChartWorkflow
    {
        /// <summary>
        /// Names of the multipart parts (files) and fields (text) the tablet sends. The divide_*
        /// names are read only by DivideDocument, and "name" only by RegisterSampleDocs. page_count
        /// is optional everywhere; without a positive number the pages are counted in the PDF.
        /// </summary>
        private const string DocumentPdfPart = "pdf";
        private const string DocumentThumbnailPart = "thumbnail";
        private const string DocumentAttachmentPart = "attachment";
        private const string DocumentNameField = "pdf_name";
        private const string DocumentTypeField = "type";
        private const string DocumentSampleDocField = "sample_doc_idx";
        private const string DocumentPageCountField = "page_count";
        private const string DocumentDividePdfPart = "divide_pdf";
        private const string DocumentDivideThumbnailPart = "divide_thumbnail";
        private const string DocumentDivideNameField = "divide_pdf_name";
        private const string SampleDocNameField = "name";

        /// <summary>
        /// Matches a page object's "/Type /Page" with any spacing. The lookahead stops "/Type
        /// /Pages", the page-tree node, from counting, so a three-page file with one tree node
        /// counts 3, not 4.
        /// </summary>
        private static readonly Regex DocumentPageObject = new Regex(@"/Type\s*/Page(?![A-Za-z])");

        /// <summary>
        /// Loads every document of the type for the patient and sorts them in memory; paging is
        /// applied afterwards. Example: 12 charts, offset 10, limit 5 returns 2 documents with
        /// total 12, offset 10, limit 5. Other types ignore offset and limit and report offset 0
        /// and limit equal to total. The patient is attached even when null.
        /// </summary>
        public async Task<object> GetDocumentList(string patientId, DocumentType documentType, int offset, int limit)
        {
            if (string.IsNullOrWhiteSpace(patientId))
            {
                return Failure(400, "환자번호가 없습니다.");
            }

            // Id breaks ties between equal CreatedAt values, so documents made in the same instant
            // keep one order across pages.
            var rows = (await penChartDocumentDao.GetPatientPenChartDocumentAsync(patientId, documentType))
                .OrderByDescending(d => d.CreatedAt)
                .ThenByDescending(d => d.Id)
                .ToList();

            // Only the chart list is paged: its route is the one that passes offset and limit.
            var paged = documentType == DocumentType.차트 && limit > 0;
            // A negative offset is read as 0, so the reported offset is always the one that was
            // applied.
            var skip = paged ? Math.Max(offset, 0) : 0;
            var page = paged ? rows.Skip(skip).Take(limit).ToList() : rows;

            return new PenChartDocumentList
            {
                patient = await DocumentPatient(patientId),
                total = rows.Count,
                offset = skip,
                limit = paged ? limit : rows.Count,
                documents = page.Select(DocumentInfo).ToList()
            };
        }

        /// <summary>
        /// DocumentFind returns null for a document of another patient, so a mismatched pair
        /// answers 404 like a missing id. The patient is looked up again by the row's number.
        /// </summary>
        public async Task<object> GetDocument(string patientId, int documentId)
        {
            var row = await DocumentFind(patientId, documentId);
            if (row == null)
            {
                return DocumentNotFound(documentId);
            }

            var document = DocumentInfo(row);
            document.patient = await DocumentPatient(row.PatientNumber);
            return document;
        }

        /// <summary>
        /// Sets or clears the edit lock. Only a document locked by another user is refused (409);
        /// the lock holder, or anyone when the document is free, may change it. Passing editing
        /// false is how the holder releases it.
        /// </summary>
        public async Task<object> SetDocumentEditingMode(string userId, string patientId, int documentId, bool editing)
        {
            var row = await DocumentFind(patientId, documentId);
            if (row == null)
            {
                return DocumentNotFound(documentId);
            }
            if (DocumentLockedByOther(row, userId))
            {
                return DocumentLocked(row);
            }

            // The row is read again after the update so the answer shows the lock as the DAO
            // stored it, not as assumed here.
            await penChartDocumentDao.UpdateModifyModeAsync(documentId, editing, userId);
            return DocumentInfo(await penChartDocumentDao.GetPenChartDocumentAsync(documentId));
        }

        /// <summary>
        /// Replaces the document's files with a new version. The lock and patient checks come
        /// before the body is read, and the PDF check comes before anything is stored, so a refused
        /// request writes no file.
        /// </summary>
        public async Task<object> EditDocument(Stream body, string patientId, int documentId, string userId, bool testMode)
        {
            var row = await DocumentFind(patientId, documentId);
            if (row == null)
            {
                return DocumentNotFound(documentId);
            }
            if (DocumentLockedByOther(row, userId))
            {
                return DocumentLocked(row);
            }

            // A body that is not multipart gives a null form, hence a null pdf, which
            // DocumentIsPdf rejects. The later uses of form therefore never see null.
            var form = MultipartFormData.Parse(body);
            var pdf = form?.File(DocumentPdfPart);
            if (!DocumentIsPdf(pdf))
            {
                return Failure(400, "PDF 파일(pdf)이 없습니다.");
            }

            // Every part named "attachment" (any case) is stored. When none is sent, Attachments
            // stays null and DocumentNextVersion keeps the current attachments.
            var stored = DocumentStore(row.PatientNumber, pdf, form.File(DocumentThumbnailPart),
                form.Files.Where(f => DocumentIsPart(f, DocumentAttachmentPart)), form.Field(DocumentPageCountField));
            if (stored.Error != null)
            {
                return stored.Error;
            }

            // The row is moved on only after all files were stored, so a failed upload leaves the
            // row's version and paths untouched.
            DocumentNextVersion(row, stored, form.Field(DocumentNameField), userId);
            penChartDocumentDao.Update(row, testMode);
            return DocumentInfo(await penChartDocumentDao.GetPenChartDocumentAsync(documentId));
        }

        /// <summary>
        /// Unlike the patient-scoped routes, this looks the document up by id alone, so any
        /// patient's document can be deleted when it is not locked by another user.
        /// </summary>
        public async Task<object> DeleteDocument(int documentId, string userId)
        {
            var row = await penChartDocumentDao.GetPenChartDocumentAsync(documentId);
            if (row == null)
            {
                return DocumentNotFound(documentId);
            }
            if (DocumentLockedByOther(row, userId))
            {
                return DocumentLocked(row);
            }

            // Deleted rows stay, flagged, with their files; the DAO's reads leave them out.
            await penChartDocumentDao.DeleteAsync(documentId);
            return true;
        }

        /// <summary>
        /// Copies the current PDF from the file store into Files/tmp under its stored relative
        /// path. It answers that local path unencrypted, unlike DocumentInfo's encrypted paths.
        /// </summary>
        public async Task<object> GetDocumentPath(int documentId)
        {
            var row = await penChartDocumentDao.GetPenChartDocumentAsync(documentId);
            if (row == null || string.IsNullOrEmpty(row.PdfLocation))
            {
                return DocumentNotFound(documentId);
            }

            var localPath = Path.Combine(GlobalConstants.Uris.FilesTmpPath, row.PdfLocation);
            var code = UBRSUtil.GetFile(GlobalConstants.UBRS.ServiceCodeMPenChart, row.PdfLocation, localPath);
            if (code != UBRSUtil.SuccessCode)
            {
                LogService.Instance.Error($"[GetDocumentPath] {UBRSUtil.GetErrorMsg(code)}\r\n{row.PdfLocation}\r\n{localPath}");
                return Failure(404, UBRSUtil.GetErrorMsg(code));
            }
            return localPath;
        }

        /// <summary>
        /// A blank name is refused before any lookup. The stored name is trimmed.
        /// </summary>
        public async Task<object> EditDocumentName(int documentId, string userId, string name)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                return Failure(400, "문서명이 없습니다.");
            }

            var row = await penChartDocumentDao.GetPenChartDocumentAsync(documentId);
            if (row == null)
            {
                return DocumentNotFound(documentId);
            }
            if (DocumentLockedByOther(row, userId))
            {
                return DocumentLocked(row);
            }

            await penChartDocumentDao.UpdateDocumentNameAsync(documentId, userId, name.Trim());
            return DocumentInfo(await penChartDocumentDao.GetPenChartDocumentAsync(documentId));
        }

        /// <summary>
        /// Makes a new document of type 차트 or 메모 from an uploaded PDF. Every check (PDF header,
        /// type, sample number, patient) runs before any file is stored.
        /// </summary>
        public async Task<object> CreateChart(Stream body, string userId, string patientId)
        {
            var form = MultipartFormData.Parse(body);
            var pdf = form?.File(DocumentPdfPart);
            if (!DocumentIsPdf(pdf))
            {
                return Failure(400, "PDF 파일(pdf)이 없습니다.");
            }

            // A chart by default; the same route also makes memo documents.
            var typeName = (form.Field(DocumentTypeField) ?? TypeValue.DocumentTypeName[DocumentType.차트]).Trim().ToUpperInvariant();
            // The trimmed, upper-cased name must be a key of TypeValue.DocumentNameType mapping to
            // 차트 or 메모. That upper-cased name, not the enum, is what the row's Type column stores.
            if (!TypeValue.DocumentNameType.TryGetValue(typeName, out var type) || (type != DocumentType.차트 && type != DocumentType.메모))
            {
                return Failure(400, $"문서 종류를 알 수 없습니다: {typeName}");
            }

            // A missing or blank sample_doc_idx leaves 0. Text that is not an integer is refused
            // rather than read as 0.
            var sampleDocId = 0;
            var sampleDocField = form.Field(DocumentSampleDocField);
            if (!string.IsNullOrWhiteSpace(sampleDocField) && !int.TryParse(sampleDocField.Trim(), out sampleDocId))
            {
                return Failure(400, $"서식 번호가 올바르지 않습니다: {sampleDocField}");
            }

            // The patient must exist, so no files land in a folder for an unknown number.
            if (await DocumentPatient(patientId) == null)
            {
                return Failure(404, $"환자를 찾을 수 없습니다: {patientId}");
            }

            var stored = DocumentStore(patientId, pdf, form.File(DocumentThumbnailPart),
                form.Files.Where(f => DocumentIsPart(f, DocumentAttachmentPart)), form.Field(DocumentPageCountField));
            if (stored.Error != null)
            {
                return stored.Error;
            }

            var name = form.Field(DocumentNameField);
            // Without a pdf_name field the name comes from the uploaded file's name less its
            // extension.
            var id = await penChartDocumentDao.InsertAsync(new DocumentRow
            {
                Type = typeName,
                PatientNumber = patientId,
                PdfName = string.IsNullOrWhiteSpace(name) ? DocumentNameOf(pdf) : name.Trim(),
                PdfLocation = stored.PdfLocation,
                Thumbnail = stored.Thumbnail,
                FileInfo = JsonConvert.SerializeObject(stored.FileInfo),
                Attachments = DocumentJson(stored.Attachments),
                SampleDocID = sampleDocId,
                CreatedUserID = userId,
                UpdatedAt = DateTime.Now
            });
            // The row is read back by the id InsertAsync answered; a null read means the insert
            // failed and becomes a 500.
            return DocumentSaved(await penChartDocumentDao.GetPenChartDocumentAsync(id));
        }

        /// <summary>
        /// Splits a document in two: the existing row gets the new pdf as its next version and a
        /// new row gets divide_pdf. Both PDFs are checked before either is stored.
        /// </summary>
        public async Task<object> DivideDocument(Stream body, string patientId, int documentId, string userId, bool testMode)
        {
            var row = await DocumentFind(patientId, documentId);
            if (row == null)
            {
                return DocumentNotFound(documentId);
            }
            if (DocumentLockedByOther(row, userId))
            {
                return DocumentLocked(row);
            }

            // The tablet splits the PDF: pdf is what the document keeps, divide_pdf the pages that
            // become a new document of the same type, patient and sample document.
            var form = MultipartFormData.Parse(body);
            var pdf = form?.File(DocumentPdfPart);
            var dividePdf = form?.File(DocumentDividePdfPart);
            if (!DocumentIsPdf(pdf) || !DocumentIsPdf(dividePdf))
            {
                return Failure(400, "PDF 파일(pdf, divide_pdf)이 없습니다.");
            }

            // No attachments are passed, so Attachments is null and the kept document's
            // attachments carry over.
            var stored = DocumentStore(row.PatientNumber, pdf, form.File(DocumentThumbnailPart),
                Enumerable.Empty<MultipartFormData.FilePart>(), form.Field(DocumentPageCountField));
            if (stored.Error != null)
            {
                return stored.Error;
            }
            // No page count is passed for the divided part, so its pages are always counted from
            // the PDF itself.
            var divided = DocumentStore(row.PatientNumber, dividePdf, form.File(DocumentDivideThumbnailPart),
                Enumerable.Empty<MultipartFormData.FilePart>(), null);
            if (divided.Error != null)
            {
                return divided.Error;
            }

            var divideName = form.Field(DocumentDivideNameField);
            // Built before DocumentNextVersion runs. When divide_pdf_name is blank, the new
            // document takes the original name, not the pdf_name that DocumentNextVersion may
            // write to row. The new row has no attachments.
            var newRow = new DocumentRow
            {
                Type = row.Type,
                PatientNumber = row.PatientNumber,
                PdfName = string.IsNullOrWhiteSpace(divideName) ? row.PdfName : divideName.Trim(),
                PdfLocation = divided.PdfLocation,
                Thumbnail = divided.Thumbnail,
                FileInfo = JsonConvert.SerializeObject(divided.FileInfo),
                SampleDocID = row.SampleDocID,
                CreatedUserID = userId,
                UpdatedAt = DateTime.Now
            };

            DocumentNextVersion(row, stored, form.Field(DocumentNameField), userId);
            penChartDocumentDao.Update(row, testMode);
            // The divided document is inserted after the original was updated. A null read-back
            // answers 500.
            var newId = penChartDocumentDao.Insert(newRow);
            var created = await penChartDocumentDao.GetPenChartDocumentAsync(newId);
            if (created == null)
            {
                return Failure(500, "나눈 문서를 저장하지 못했습니다.");
            }

            return new PenChartDocumentDivided
            {
                document = DocumentInfo(await penChartDocumentDao.GetPenChartDocumentAsync(documentId)),
                divided = DocumentInfo(created)
            };
        }

        /// <summary>
        /// Copies a sample document into a new 동의서 document for the patient. The sample must exist
        /// and not be flagged deleted, and the patient must exist.
        /// </summary>
        public async Task<object> CreateConsent(string userId, string patientId, int sampleDocId)
        {
            var sample = await SampleDocFind(sampleDocId.ToString(CultureInfo.InvariantCulture));
            if (sample == null)
            {
                return SampleDocNotFound(sampleDocId.ToString(CultureInfo.InvariantCulture));
            }
            if (await DocumentPatient(patientId) == null)
            {
                return Failure(404, $"환자를 찾을 수 없습니다: {patientId}");
            }

            // The consent form gets its own copy of the sample's files, so that a later change of
            // the sample leaves it as it was made.
            var samplePdf = SampleDocGetFile(sample.FilePath);
            if (samplePdf == null)
            {
                return Failure(404, $"서식 파일을 찾을 수 없습니다: {sample.Id}");
            }
            var sampleThumbnail = SampleDocGetFile(sample.ThumbnailPath);

            // The sample's stored page count is passed as text. A PageCount of 0 or less fails to
            // parse as positive, so the pages are counted from the copied PDF. The thumbnail may
            // be null when the sample has none or it cannot be fetched.
            var stored = DocumentStore(patientId, samplePdf, sampleThumbnail, Enumerable.Empty<MultipartFormData.FilePart>(),
                sample.PageCount.ToString(CultureInfo.InvariantCulture));
            if (stored.Error != null)
            {
                return stored.Error;
            }

            var id = await penChartDocumentDao.InsertAsync(new DocumentRow
            {
                Type = TypeValue.DocumentTypeName[DocumentType.동의서],
                PatientNumber = patientId,
                PdfName = sample.Name,
                PdfLocation = stored.PdfLocation,
                Thumbnail = stored.Thumbnail,
                FileInfo = JsonConvert.SerializeObject(stored.FileInfo),
                SampleDocID = sampleDocId,
                CreatedUserID = userId,
                UpdatedAt = DateTime.Now
            });
            return DocumentSaved(await penChartDocumentDao.GetPenChartDocumentAsync(id));
        }

        /// <summary>
        /// Creates a sample document when id is null, else updates the one with that id. On create,
        /// pdf and a name are required. On update, every part is optional and only what was sent
        /// changes.
        /// </summary>
        public async Task<object> RegisterSampleDocs(Stream body, string userId, string id = null)
        {
            var form = MultipartFormData.Parse(body);
            if (form == null)
            {
                return Failure(400, "multipart/form-data 본문이 아닙니다.");
            }

            SampleDocRow row;
            if (id == null)
            {
                // A new sample defaults to the 차트 type name unless the type field says otherwise.
                row = new SampleDocRow { UserId = userId, Type = TypeValue.DocumentTypeName[DocumentType.차트] };
            }
            else
            {
                row = await SampleDocFind(id);
                if (row == null)
                {
                    return SampleDocNotFound(id);
                }
            }

            var name = form.Field(SampleDocNameField);
            var pdf = form.File(DocumentPdfPart);
            // On update a pdf is optional, but one that is sent must still carry a PDF header.
            if ((pdf != null || id == null) && !DocumentIsPdf(pdf))
            {
                return Failure(400, "PDF 파일(pdf)이 없습니다.");
            }
            // A name field that is present but blank: on create it falls back to the PDF's file
            // name; on update it becomes null and is refused. Without the field, an update keeps
            // the current name.
            if (name != null || id == null)
            {
                name = string.IsNullOrWhiteSpace(name) ? (id == null ? DocumentNameOf(pdf) : null) : name.Trim();
                if (string.IsNullOrEmpty(name))
                {
                    return Failure(400, "서식명이 없습니다.");
                }
                row.Name = name;
            }
            // Any known type is accepted except 전체. The upper-cased name is stored.
            var typeName = form.Field(DocumentTypeField);
            if (typeName != null)
            {
                typeName = typeName.Trim().ToUpperInvariant();
                if (!TypeValue.DocumentNameType.TryGetValue(typeName, out var type) || type == DocumentType.전체)
                {
                    return Failure(400, $"서식 종류를 알 수 없습니다: {typeName}");
                }
                row.Type = typeName;
            }

            // oldPaths collects the encrypted paths being replaced; the update branch deletes
            // their files only after the row points at the new ones. The shared guid names the PDF
            // and its thumbnail alike.
            var oldPaths = new List<string>();
            var fileName = Guid.NewGuid().ToString("N");
            if (pdf != null)
            {
                var remotePath = $"{GlobalConstants.PenChart.SampleDoc}/{fileName}.pdf";
                var code = DocumentPutFile(pdf.Data, remotePath);
                if (code != UBRSUtil.SuccessCode)
                {
                    return DocumentStoreFailure(code, remotePath);
                }
                oldPaths.Add(row.FilePath);
                row.FilePath = CryptUtil.EncryptString(remotePath);
                // PageCount changes only with a new PDF, so a thumbnail-only update keeps it.
                row.PageCount = DocumentFileInfo(pdf, form.Field(DocumentPageCountField)).page_count;
            }
            var thumbnail = form.File(DocumentThumbnailPart);
            if (thumbnail != null)
            {
                var remotePath = $"{GlobalConstants.PenChart.SampleDoc}/{GlobalConstants.PenChart.Thumb}{fileName}{DocumentExtension(thumbnail.FileName, ".png")}";
                var code = DocumentPutFile(thumbnail.Data, remotePath);
                if (code != UBRSUtil.SuccessCode)
                {
                    return DocumentStoreFailure(code, remotePath);
                }
                oldPaths.Add(row.ThumbnailPath);
                row.ThumbnailPath = CryptUtil.EncryptString(remotePath);
            }

            if (id == null)
            {
                await penChartSampleDocDao.InsertAsync(row);
                // The new row is found again by its encrypted FilePath. The fresh guid in that
                // path makes it differ from every other row's.
                var created = await penChartSampleDocDao.GetPenChartSampleDocAsyncByFilePath(row.FilePath);
                return created == null ? Failure(500, "서식을 저장하지 못했습니다.") : SampleDocOf(created);
            }

            // The DAO raises Version as it writes the row.
            row.ModifiedUserId = userId;
            row.UpdatedAt = DateTime.Now;
            await penChartSampleDocDao.UpdateAsync(row);
            // Old files go only after UpdateAsync returned, so a failed update never leaves the
            // row pointing at deleted files.
            SampleDocDeleteFiles(oldPaths);
            return SampleDocOf(await penChartSampleDocDao.GetPenChartSampleDocAsync(id));
        }

        /// <summary>
        /// Without a type, every sample document is filtered here by a case-sensitive Contains on
        /// the name. With a type, the DAO searches and any known type name, 전체 included, passes the
        /// key check.
        /// </summary>
        public async Task<object> GetSampleDocs(string searchText, string type)
        {
            IEnumerable<SampleDocRow> rows;
            if (string.IsNullOrWhiteSpace(type))
            {
                // 전체: every type, matched on the name as the DAO's search does (LIKE %text%).
                rows = (await penChartSampleDocDao.GetAllPenChartSampleDocsAsync())
                    .Where(d => string.IsNullOrEmpty(searchText) || (d.Name ?? string.Empty).Contains(searchText));
            }
            else
            {
                var typeName = type.Trim().ToUpperInvariant();
                if (!TypeValue.DocumentNameType.ContainsKey(typeName))
                {
                    return Failure(400, $"서식 종류를 알 수 없습니다: {type}");
                }
                rows = await penChartSampleDocDao.GetSearchPenChartSampleDoc(searchText ?? string.Empty, typeName);
            }

            // Rows flagged deleted are dropped after either branch. The order is ordinal by name,
            // then by creation time.
            return rows.Where(d => !d.IsDeleted)
                .OrderBy(d => d.Name, StringComparer.Ordinal)
                .ThenBy(d => d.CreatedAt)
                .Select(SampleDocOf)
                .ToList();
        }

        public async Task<object> DeleteSampleDocs(string id)
        {
            // SampleDocFind ignores flagged-deleted rows, so a second delete of the same id
            // answers 404.
            var row = await SampleDocFind(id);
            if (row == null)
            {
                return SampleDocNotFound(id);
            }

            // The row goes, then the files (documents made from it keep their own copies).
            await penChartSampleDocDao.DeleteAsync(id);
            SampleDocDeleteFiles(new[] { row.FilePath, row.ThumbnailPath });
            return true;
        }

        /// <summary>
        /// Toggles one id in the user's favorites. Example: stored "3,7", id 7 gives [3] with
        /// favorite false; id 9 then gives [3,9] with favorite true, provided sample 9 exists.
        /// </summary>
        public async Task<object> SetPenChartFavoriteSampleDoc(string userId, int sampleDocId)
        {
            var id = sampleDocId.ToString(CultureInfo.InvariantCulture);
            var favorite = await penChartFavoriteSampleDocDao.GetPenChartFavoriteSampleDocAsync(userId);
            var ids = SampleDocFavoriteIds(favorite?.SampleDoc);

            // Each call toggles the sample document in the user's favorites.
            var isFavorite = !ids.Remove(id);
            // Only adding checks that the sample document exists, so an id whose document has gone
            // can still be removed.
            if (isFavorite)
            {
                if (await SampleDocFind(id) == null)
                {
                    return SampleDocNotFound(id);
                }
                ids.Add(id);
            }

            // The column is always rewritten as a JSON list, even when it was read as
            // comma-separated ids. The whole list replaces the stored one.
            var record = new SampleDocFavoriteRow { UserId = userId, SampleDoc = JsonConvert.SerializeObject(ids) };
            if (favorite == null)
            {
                await penChartFavoriteSampleDocDao.InsertAsync(record);
            }
            else
            {
                await penChartFavoriteSampleDocDao.UpdateAsync(record);
            }
            return new SampleDocFavorite { id = id, favorite = isFavorite, favorites = ids };
        }

        /// <summary>
        /// Keeps the stored order of the ids. Each id costs one lookup, and ids of missing or
        /// deleted sample documents are skipped.
        /// </summary>
        public async Task<object> GetPenChartFavoriteSampleDoc(string userId)
        {
            var favorite = await penChartFavoriteSampleDocDao.GetPenChartFavoriteSampleDocAsync(userId);
            var documents = new List<SampleDocInfo>();
            foreach (var id in SampleDocFavoriteIds(favorite?.SampleDoc))
            {
                // A favorite whose sample document has gone is left out.
                var row = await SampleDocFind(id);
                if (row != null)
                {
                    documents.Add(SampleDocOf(row));
                }
            }
            return documents;
        }

        /// <summary>
        /// The document, when it is the patient's and not deleted; else null.
        /// </summary>
        private async Task<DocumentRow> DocumentFind(string patientId, int documentId)
        {
            // A row of another patient is treated as absent, so callers answer 404, not a
            // different error that would reveal the document exists.
            var row = await penChartDocumentDao.GetPenChartDocumentAsync(documentId);
            return row != null && row.PatientNumber == patientId ? row : null;
        }

        /// <summary>
        /// A blank number returns null without a DAO call. DateTime.MinValue for the birthday is
        /// reported as null.
        /// </summary>
        private async Task<PenChartPatient> DocumentPatient(string patientId)
        {
            var patient = string.IsNullOrWhiteSpace(patientId) ? null : await patientDao.GetPatientAsync(patientId);
            return patient == null
                ? null
                : new PenChartPatient
                {
                    patient_id = patient.Cno,
                    patient_name = patient.Name,
                    rrn = patient.Pregi,
                    gender = patient.Gender,
                    birthday = patient.Birthday == DateTime.MinValue ? (DateTime?) null : patient.Birthday,
                    phone = patient.Tel,
                    address = patient.Address
                };
        }

        /// <summary>
        /// Locked only when Modifying is set and a different, non-empty user holds it. Example:
        /// Modifying true with ModifyingUserID empty does not block anyone.
        /// </summary>
        private static bool DocumentLockedByOther(DocumentRow row, string userId)
        {
            return row.Modifying && !string.IsNullOrEmpty(row.ModifyingUserID) && row.ModifyingUserID != userId;
        }

        /// <summary>
        /// 409 names the user holding the lock.
        /// </summary>
        private static Error DocumentLocked(DocumentRow row)
        {
            return Failure(409, $"다른 사용자({row.ModifyingUserID})가 수정 중인 문서입니다.");
        }

        private static Error DocumentNotFound(int documentId)
        {
            return Failure(404, $"문서를 찾을 수 없습니다: {documentId}");
        }

        /// <summary>
        /// The document read back after it was written; a failure when the write did not happen.
        /// </summary>
        private static object DocumentSaved(DocumentRow row)
        {
            return row == null ? Failure(500, "문서를 저장하지 못했습니다.") : DocumentInfo(row);
        }

        /// <summary>
        /// Paths are stored plain and encrypted only here, for the current files, each attachment
        /// and each history entry. Empty paths become null. Malformed JSON in Attachments or
        /// FileHistory gives empty lists rather than an error.
        /// </summary>
        private static PenChartDocumentInfo DocumentInfo(DocumentRow row)
        {
            return new PenChartDocumentInfo
            {
                id = row.Id,
                type = row.Type,
                patient_idx = row.PatientNumber,
                version = row.Version,
                modifying = row.Modifying,
                modifying_user_id = row.ModifyingUserID,
                pdf_name = row.PdfName,
                pdf_path = DocumentEncryptPath(row.PdfLocation),
                thumbnail_path = DocumentEncryptPath(row.Thumbnail),
                file_info = DocumentRead<PenChartDocumentFile>(row.FileInfo),
                attachments = (DocumentRead<List<PenChartDocumentAttachment>>(row.Attachments) ?? new List<PenChartDocumentAttachment>())
                    .Select(a => new PenChartDocumentAttachment { name = a.name, path = DocumentEncryptPath(a.path) })
                    .ToList(),
                history = (DocumentRead<List<PenChartDocumentHistory>>(row.FileHistory) ?? new List<PenChartDocumentHistory>())
                    .Select(h => new PenChartDocumentHistory
                    {
                        version = h.version,
                        pdf_name = h.pdf_name,
                        pdf_path = DocumentEncryptPath(h.pdf_path),
                        thumbnail_path = DocumentEncryptPath(h.thumbnail_path),
                        file_info = h.file_info,
                        user_id = h.user_id,
                        updated_at = h.updated_at
                    })
                    .ToList(),
                sample_doc_idx = row.SampleDocID,
                created_user_id = row.CreatedUserID,
                last_modified_user_id = row.LastModifiedUserID,
                created_at = row.CreatedAt,
                updated_at = row.UpdatedAt
            };
        }

        /// <summary>
        /// Moves the row to its next version over the stored files: the current version is added to
        /// FileHistory; a missing thumbnail or attachment keeps the current one.
        /// </summary>
        private static void DocumentNextVersion(DocumentRow row, DocumentStoredFiles stored, string pdfName, string userId)
        {
            // Example: a row at Version 3 gets a history entry for version 3 with its plain paths
            // and file info, then becomes Version 4 on the stored files. The entry's user is the
            // last modifier, or the creator when nobody has modified it yet.
            var history = DocumentRead<List<PenChartDocumentHistory>>(row.FileHistory) ?? new List<PenChartDocumentHistory>();
            history.Add(new PenChartDocumentHistory
            {
                version = row.Version,
                pdf_name = row.PdfName,
                pdf_path = row.PdfLocation,
                thumbnail_path = row.Thumbnail,
                file_info = DocumentRead<PenChartDocumentFile>(row.FileInfo),
                user_id = string.IsNullOrEmpty(row.LastModifiedUserID) ? row.CreatedUserID : row.LastModifiedUserID,
                updated_at = row.UpdatedAt
            });

            row.FileHistory = JsonConvert.SerializeObject(history);
            row.Version++;
            row.PdfLocation = stored.PdfLocation;
            // A null thumbnail from DocumentStore means none was sent, so the current thumbnail
            // stays.
            row.Thumbnail = stored.Thumbnail ?? row.Thumbnail;
            row.FileInfo = JsonConvert.SerializeObject(stored.FileInfo);
            // Null Attachments keeps the current list. A non-empty list replaces it; it never
            // merges with the old one.
            row.Attachments = stored.Attachments != null ? DocumentJson(stored.Attachments) : row.Attachments;
            row.PdfName = string.IsNullOrWhiteSpace(pdfName) ? row.PdfName : pdfName.Trim();
            row.LastModifiedUserID = userId;
            row.UpdatedAt = DateTime.Now;
        }

        /// <summary>
        /// Result of DocumentStore: the plain file-store paths written so far. When Error is set,
        /// storing stopped at that file and the caller must return the error instead of using the
        /// paths.
        /// </summary>
        private sealed class DocumentStoredFiles
        {
            public string PdfLocation { get; set; }
            public string Thumbnail { get; set; }
            public List<PenChartDocumentAttachment> Attachments { get; set; }
            public PenChartDocumentFile FileInfo { get; set; }
            public Error Error { get; set; }
        }

        /// <summary>
        /// Puts a document's PDF, thumbnail (optional) and attachments in the file store under new
        /// names in the patient's folders. Attachments is null when none were sent.
        /// </summary>
        private static DocumentStoredFiles DocumentStore(string patientNumber, MultipartFormData.FilePart pdf,
            MultipartFormData.FilePart thumbnail, IEnumerable<MultipartFormData.FilePart> attachments, string pageCount)
        {
            // One guid names both the PDF and its thumbnail, so they pair up by name. Each
            // attachment gets a guid of its own.
            var folder = DocumentFolderName(patientNumber);
            var fileName = Guid.NewGuid().ToString("N");
            var stored = new DocumentStoredFiles
            {
                PdfLocation = $"{GlobalConstants.PenChart.Document}/{folder}/{fileName}.pdf",
                FileInfo = DocumentFileInfo(pdf, pageCount)
            };
            // FileInfo is computed before the upload, so page counting reads the sent bytes.
            var code = DocumentPutFile(pdf.Data, stored.PdfLocation);
            if (code != UBRSUtil.SuccessCode)
            {
                stored.Error = DocumentStoreFailure(code, stored.PdfLocation);
                return stored;
            }

            if (thumbnail != null)
            {
                stored.Thumbnail = $"{GlobalConstants.PenChart.Document}/{folder}/{GlobalConstants.PenChart.Thumb}{fileName}{DocumentExtension(thumbnail.FileName, ".png")}";
                code = DocumentPutFile(thumbnail.Data, stored.Thumbnail);
                if (code != UBRSUtil.SuccessCode)
                {
                    stored.Error = DocumentStoreFailure(code, stored.Thumbnail);
                    return stored;
                }
            }

            // Attachments are stored in the order they came. The first failing one stops the loop
            // with Error set.
            foreach (var attachment in attachments)
            {
                var path = $"{GlobalConstants.PenChart.Attachment}/{folder}/{Guid.NewGuid():N}{DocumentExtension(attachment.FileName, string.Empty)}";
                code = DocumentPutFile(attachment.Data, path);
                if (code != UBRSUtil.SuccessCode)
                {
                    stored.Error = DocumentStoreFailure(code, path);
                    return stored;
                }
                // The list is created on the first attachment, so an empty sequence leaves
                // Attachments null.
                stored.Attachments ??= new List<PenChartDocumentAttachment>();
                stored.Attachments.Add(new PenChartDocumentAttachment { name = attachment.FileName, path = path });
            }
            return stored;
        }

        /// <summary>
        /// Writes the file to the local folder Files/tmp and puts it in the file store under the
        /// same relative path; answers the file store's code.
        /// </summary>
        private static int DocumentPutFile(byte[] data, string remotePath)
        {
            // The local write comes first because UBRSUtil.PutFile sends from a local path. The
            // copy stays in Files/tmp afterwards.
            var localPath = Path.Combine(GlobalConstants.Uris.FilesTmpPath, remotePath);
            Directory.CreateDirectory(Path.GetDirectoryName(localPath));
            File.WriteAllBytes(localPath, data);
            return UBRSUtil.PutFile(GlobalConstants.UBRS.ServiceCodeMPenChart, localPath, remotePath);
        }

        /// <summary>
        /// Logs the file store's message with the path and answers it as a 500.
        /// </summary>
        private static Error DocumentStoreFailure(int code, string remotePath)
        {
            var message = UBRSUtil.GetErrorMsg(code);
            LogService.Instance.Error($"[PutFile] {message}\r\n{remotePath}");
            return Failure(500, message);
        }

        private static bool DocumentIsPart(MultipartFormData.FilePart file, string name)
        {
            return string.Equals(file.Name, name, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Needs more than five bytes, starting with the "%PDF-" header. A five-byte "%PDF-" alone,
        /// an empty part or a missing part all fail.
        /// </summary>
        private static bool DocumentIsPdf(MultipartFormData.FilePart file)
        {
            var data = file?.Data;
            return data != null && data.Length > 5 && Encoding.ASCII.GetString(data, 0, 5) == "%PDF-";
        }

        private static PenChartDocumentFile DocumentFileInfo(MultipartFormData.FilePart pdf, string pageCount)
        {
            // The page count the tablet sends, else the page objects counted in the file.
            if (!int.TryParse(pageCount, NumberStyles.Integer, CultureInfo.InvariantCulture, out var pages) || pages <= 0)
            {
                // Code page 28591 (ISO-8859-1) maps each byte to one character, so every byte
                // survives for the regex. Examples: page_count "0", "-2", "abc" or null all fall
                // back to counting.
                pages = DocumentPageObject.Matches(Encoding.GetEncoding(28591).GetString(pdf.Data)).Count;
            }
            return new PenChartDocumentFile { file_name = pdf.FileName, size = pdf.Data.LongLength, page_count = pages };
        }

        /// <summary>
        /// Example: "scan.v2.pdf" gives "scan.v2". ".pdf" has its dot at 0 and stays ".pdf". A null
        /// file name gives an empty string.
        /// </summary>
        private static string DocumentNameOf(MultipartFormData.FilePart file)
        {
            var name = file.FileName ?? string.Empty;
            var dot = name.LastIndexOf('.');
            return (dot > 0 ? name.Substring(0, dot) : name).Trim();
        }

        /// <summary>
        /// The file name's extension when it is a plain one (".png"), else the fallback.
        /// </summary>
        private static string DocumentExtension(string fileName, string fallback)
        {
            // Examples: "photo.JPEG" gives ".jpeg". "archive.tar.gz" gives ".gz". "a.backup1" is
            // seven characters after the dot and gives the fallback, as does a name without a dot.
            var dot = fileName?.LastIndexOf('.') ?? -1;
            var extension = dot < 0 ? string.Empty : fileName.Substring(dot).ToLowerInvariant();
            return Regex.IsMatch(extension, @"^\.[a-z0-9]{1,5}$") ? extension : fallback;
        }

        /// <summary>
        /// The patient number as a folder name: anything but letters, digits, '-' and '_' becomes '_'.
        /// </summary>
        private static string DocumentFolderName(string patientNumber)
        {
            // Example: "A-12/3" becomes "A-12_3", so a patient number cannot add path levels.
            return Regex.Replace(patientNumber ?? string.Empty, @"[^A-Za-z0-9_\-]", "_");
        }

        /// <summary>
        /// Empty or null paths give null instead of an encrypted empty string.
        /// </summary>
        private static string DocumentEncryptPath(string path)
        {
            return string.IsNullOrEmpty(path) ? null : CryptUtil.EncryptString(path);
        }

        /// <summary>
        /// An empty list is stored as null, not "[]", so the column stays empty when there is
        /// nothing to keep.
        /// </summary>
        private static string DocumentJson<T>(List<T> items)
        {
            return items == null || items.Count == 0 ? null : JsonConvert.SerializeObject(items);
        }

        /// <summary>
        /// A column's JSON, or default when it is empty or not in this format.
        /// </summary>
        private static T DocumentRead<T>(string json)
        {
            // Only JSON errors are caught; a well-formed JSON value of another shape still throws.
            if (string.IsNullOrWhiteSpace(json))
            {
                return default;
            }
            try
            {
                return JsonConvert.DeserializeObject<T>(json);
            }
            catch (JsonException)
            {
                return default;
            }
        }

        /// <summary>
        /// The sample document, when it exists and is not flagged deleted; else null.
        /// </summary>
        private async Task<SampleDocRow> SampleDocFind(string id)
        {
            // A blank id returns null without a DAO call.
            if (string.IsNullOrWhiteSpace(id))
            {
                return null;
            }
            var row = await penChartSampleDocDao.GetPenChartSampleDocAsync(id);
            return row == null || row.IsDeleted ? null : row;
        }

        private static Error SampleDocNotFound(string id)
        {
            return Failure(404, $"서식을 찾을 수 없습니다: {id}");
        }

        /// <summary>
        /// FilePath and ThumbnailPath are already stored encrypted, so they pass through as they
        /// are, unlike DocumentInfo, which encrypts plain paths.
        /// </summary>
        private static SampleDocInfo SampleDocOf(SampleDocRow row)
        {
            return new SampleDocInfo
            {
                id = row.Id,
                name = row.Name,
                type = row.Type,
                version = row.Version,
                page_count = row.PageCount,
                file_path = row.FilePath,
                thumbnail_path = row.ThumbnailPath,
                user_id = row.UserId,
                modified_user_id = row.ModifiedUserId,
                created_at = row.CreatedAt,
                updated_at = row.UpdatedAt
            };
        }

        /// <summary>
        /// A sample document's file (by its encrypted path), fetched from the file store into the
        /// local folder; null when it cannot be had.
        /// </summary>
        private static MultipartFormData.FilePart SampleDocGetFile(string encryptedPath)
        {
            // The stored path is decrypted to the plain file-store path, which also serves as the
            // relative local path.
            var remotePath = CryptUtil.DecryptString(encryptedPath);
            if (string.IsNullOrEmpty(remotePath))
            {
                return null;
            }
            var localPath = Path.Combine(GlobalConstants.Uris.FilesTmpPath, remotePath);
            var code = UBRSUtil.GetFile(GlobalConstants.UBRS.ServiceCodeMPenChart, remotePath, localPath);
            // The local file must exist too, since its bytes are read right after. Either failure
            // is logged and gives null.
            if (code != UBRSUtil.SuccessCode || !File.Exists(localPath))
            {
                LogService.Instance.Error($"[GetFile] {UBRSUtil.GetErrorMsg(code)}\r\n{remotePath}");
                return null;
            }
            // FileName is the stored name (for example "{guid}.pdf"). That name supplies the
            // extension DocumentExtension uses for the copy.
            return new MultipartFormData.FilePart { Name = remotePath, FileName = Path.GetFileName(remotePath), Data = File.ReadAllBytes(localPath) };
        }

        /// <summary>
        /// Removes files of a sample document (encrypted paths) from the file store and the local
        /// folder.
        /// </summary>
        private static void SampleDocDeleteFiles(IEnumerable<string> encryptedPaths)
        {
            // Paths that decrypt to empty are skipped. The file store's answer to DeleteFile is
            // not checked, and the local copy goes only when it exists.
            foreach (var remotePath in encryptedPaths.Select(p => CryptUtil.DecryptString(p)).Where(p => !string.IsNullOrEmpty(p)))
            {
                UBRSUtil.DeleteFile(GlobalConstants.UBRS.ServiceCodeMPenChart, remotePath);
                var localPath = Path.Combine(GlobalConstants.Uris.FilesTmpPath, remotePath);
                if (File.Exists(localPath))
                {
                    File.Delete(localPath);
                }
            }
        }

        /// <summary>
        /// The ids in a favorites column: a JSON list, or ids separated by commas.
        /// </summary>
        private static List<string> SampleDocFavoriteIds(string text)
        {
            // JSON when the first non-space character is '[', else split on commas. Example: " 3,
            // 7,,3" gives ["3","7"]: items are trimmed, empties dropped and duplicates removed,
            // keeping the first one. Malformed JSON gives an empty list.
            var ids = text != null && text.TrimStart().StartsWith("[")
                ? DocumentRead<List<string>>(text)
                : text?.Split(',').ToList();
            return (ids ?? new List<string>()).Select(i => i?.Trim()).Where(i => !string.IsNullOrEmpty(i)).Distinct().ToList();
        }
    }
}
