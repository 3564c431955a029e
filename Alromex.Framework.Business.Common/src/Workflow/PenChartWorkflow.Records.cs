/*
 * Serves the pen-chart API's patient memos, past visit records, procedures and consults, images
 * and stickers. Each public method hands its work to RecordRun, which turns any exception into a
 * logged 500 Error. Each answers a response object, a list, true, or an Error from Failure. Reads
 * go through the DAOs and are mapped to API types by private static mappers. Writes check the
 * DAO's affected-row count and then read the row back to answer it. Uploads pass through
 * ImageUpload, which writes the local cache copy and then the file store, and ImageRemoveFiles
 * undoes both when a row is not saved or is deleted.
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
using Alromex.Framework.Common.Global.Constant;
using Alromex.Framework.Common.Global.Enums;
using Alromex.Framework.Common.Global.Util;
using Alromex.Framework.Dao.Repository;
using DaoModel = Alromex.Framework.Dao.Model;
using static Alromex.Framework.Business.Common.Model.APIs.Error;

namespace Alromex.Framework.Business.Common.Workflow
{
    /// <summary>
    /// Memos, past records, procedures and consults, images and stickers of the pen-chart API.
    /// Image and sticker files live in the file store (service MPenChart) under Image/{patient} and
    /// Sticker/{user}, with a copy in the local Files/tmp cache; the rows keep each path twice,
    /// plain (…UBRSPath) and encrypted with CryptUtil (…HashPath, what GET /file/{path} takes).
    /// Default stickers and categories are answered with ids "default_{n}", the user's own with
    /// "{n}".
    /// </summary>
    public partial class PenChartWorkflow
    {
        /// <summary>
        /// Used both for dates in answers and for parsing the image filter, so changing it changes
        /// what clients must send.
        /// </summary>
        private const string RecordDateFormat = "yyyy-MM-dd";
        /// <summary>
        /// A TimeSpan format, so the colons must be escaped; hh is the hour component only, and any
        /// whole days in the TimeSpan are not shown.
        /// </summary>
        private const string RecordTimeFormat = @"hh\:mm\:ss";

        #region Memos

        public Task<object> GetPatientMemos(string patientId)
        {
            // Pinned memos come first, then the newest by creation date plus time of day, and Sno
            // breaks ties between memos made in the same moment.
            return RecordRun(async () =>
            {
                var memos = await patientConsultMemoDao.GetPatientConsultMemosAsync(patientId);
                return memos.OrderByDescending(m => m.Pin)
                    .ThenByDescending(m => m.CsDate + m.CsTime)
                    .ThenByDescending(m => m.Sno)
                    .Select(MemoResponse)
                    .ToList();
            });
        }

        public Task<object> CreatePatientMemo(RequestMemo memo)
        {
            return RecordRun(async () =>
            {
                // Patient, text and author are required; pin is optional and defaults to 0 below.
                if (memo == null || string.IsNullOrEmpty(memo.patient_idx) || string.IsNullOrEmpty(memo.memo) || string.IsNullOrEmpty(memo.user_id))
                {
                    return Failure(400, "memo and user_id are required.");
                }

                // The RTF is built from the same text, so the plain and RTF columns always hold
                // the same memo.
                var row = new DaoModel.PatientConsultMemo
                {
                    Cno = memo.patient_idx,
                    Adviser = memo.user_id,
                    Memo = memo.memo,
                    MemoRTF = MemoRtf(memo.memo),
                    Pin = memo.pin ?? 0
                };
                // A count of zero or less is treated as not saved.
                if (await patientConsultMemoDao.InsertAsync(row) <= 0)
                {
                    return Failure(500, "The memo was not saved.");
                }

                // The insert does not hand back the new Sno, so the memo is found again by author
                // and text, taking the highest Sno; if no row matches, First throws and RecordRun
                // answers 500.
                var created = (await patientConsultMemoDao.GetPatientConsultMemosAsync(memo.patient_idx))
                    .Where(m => m.Adviser == memo.user_id && m.Memo == memo.memo)
                    .OrderByDescending(m => m.Sno)
                    .First();
                return MemoResponse(created);
            });
        }

        public Task<object> ModifyPatientMemo(RequestMemo memo, int memoId, string userId)
        {
            return RecordRun(async () =>
            {
                // Only the patient is required here: a null memo text leaves the text unchanged,
                // so a request can change just the pin.
                if (memo == null || string.IsNullOrEmpty(memo.patient_idx))
                {
                    return Failure(400, "The memo body is empty.");
                }

                // Looks the memo up within this patient's memos, so a memoId that belongs to
                // another patient answers 404.
                var row = await MemoFind(memo.patient_idx, memoId);
                if (row == null)
                {
                    return Failure(404, $"No memo {memoId} for patient {memo.patient_idx}.");
                }

                // The DAO writes every column, so the row read back is changed and written whole.
                if (memo.memo != null)
                {
                    row.Memo = memo.memo;
                    // Text and RTF are replaced together, keeping the two columns in step.
                    row.MemoRTF = MemoRtf(memo.memo);
                }
                // A null pin keeps the stored value.
                row.Pin = memo.pin ?? row.Pin;
                row.ModifyAdviser = userId;
                // One read of the clock, so the date and time columns come from the same instant
                // and cannot straddle midnight.
                var now = DateTime.Now;
                row.ModifyDate = now.Date;
                row.ModifyTime = now.TimeOfDay;
                if (await patientConsultMemoDao.UpdateAsync(row) <= 0)
                {
                    return Failure(500, "The memo was not saved.");
                }

                // Read back so the answer shows what the DAO stored.
                return MemoResponse(await MemoFind(memo.patient_idx, memoId));
            });
        }

        public Task<object> DeletePatientMemo(string patientId, int memoId)
        {
            return RecordRun(async () =>
            {
                // Checking first lets a missing memo answer 404, while a failed delete answers
                // 500.
                if (await MemoFind(patientId, memoId) == null)
                {
                    return Failure(404, $"No memo {memoId} for patient {patientId}.");
                }

                // A soft delete: the row stays with Active cleared.
                if (await patientConsultMemoDao.DeleteAsync(patientId, memoId) <= 0)
                {
                    return Failure(500, "The memo was not deleted.");
                }
                return true;
            });
        }

        /// <summary>
        /// Loads all of the patient's memos and picks by Sno in memory; answers null when none
        /// matches.
        /// </summary>
        private async Task<DaoModel.PatientConsultMemo> MemoFind(string patientId, int memoId)
        {
            return (await patientConsultMemoDao.GetPatientConsultMemosAsync(patientId)).FirstOrDefault(m => m.Sno == memoId);
        }

        /// <summary>
        /// The creation and modification moments are each rebuilt by adding the stored time of day
        /// to the stored date.
        /// </summary>
        private static PenChartRecordMemo MemoResponse(DaoModel.PatientConsultMemo memo)
        {
            return new PenChartRecordMemo
            {
                id = memo.Sno,
                patient_idx = memo.Cno,
                memo = memo.Memo,
                adviser = memo.Adviser,
                modify_adviser = memo.ModifyAdviser,
                created_at = memo.CsDate + memo.CsTime,
                modified_at = memo.ModifyDate + memo.ModifyTime,
                pin = memo.Pin
            };
        }

        /// <summary>
        /// The memo is kept as text and as RTF, which the desktop EMR shows; a tablet sends text
        /// only, so the RTF is made from it (one paragraph a line, other than ASCII as \uN).
        /// </summary>
        private static string MemoRtf(string text)
        {
            // Opens the RTF group; the closing brace is appended at the end.
            var rtf = new StringBuilder(@"{\rtf1\ansi\deff0 ");
            // CRLF is turned into LF first, so a Windows line break gives one \par rather than
            // two; a lone CR is then dropped.
            foreach (var c in text.Replace("\r\n", "\n"))
            {
                switch (c)
                {
                    // Backslash and braces are RTF control characters, so each is escaped with a
                    // backslash.
                    case '\\':
                    case '{':
                    case '}':
                        rtf.Append('\\').Append(c);
                        break;
                    case '\n':
                        rtf.Append(@"\par ");
                        break;
                    case '\r':
                        break;
                    default:
                        if (c > 127)
                        {
                            rtf.Append(@"\u").Append((short) c).Append('?');
                        }
                        else
                        {
                            rtf.Append(c);
                        }
                        break;
                }
            }
            return rtf.Append('}').ToString();
        }

        #endregion

        #region Past records and procedures

        /// <summary>
        /// The patient's past records (지난기록: each visit's symptoms, diagnoses and prescription
        /// lines), outpatient and inpatient, over every year the EMR keeps visit tables for; newest
        /// visit first.
        /// </summary>
        public Task<object> GetPatientHistory(string patientId)
        {
            return RecordRun(async () =>
            {
                // Outpatient rows are gathered first, then inpatient rows; the sort below puts
                // them in one list.
                var history = new List<DaoModel.RecordingHistory>();
                foreach (var patientClass in new[] { 환자구분.외래, 환자구분.입원 })
                {
                    // A class with no year tables is skipped, since the query needs a year range.
                    var years = RecordHistoryYears(patientClass);
                    if (years.Count == 0)
                    {
                        continue;
                    }
                    // Queries from the smallest to the largest year found.
                    history.AddRange(await recordingHistoryDao.GetRecordingHistoryAsync(patientClass, patientId, false, years.Min(), years.Max()));
                }

                // Newest visit first; within a visit, class, Wno, group and Ono keep one visit's
                // lines together and in order.
                return history
                    .OrderByDescending(h => h.JsDate)
                    .ThenByDescending(h => h.JinTime)
                    .ThenByDescending(h => h.PatientClass)
                    .ThenBy(h => h.Wno)
                    .ThenBy(h => h.RecordingHistoryGroup)
                    .ThenBy(h => h.Ono)
                    .Select(h => new PenChartRecordHistory
                    {
                        year = h.Year,
                        patient_class = (int) h.PatientClass,
                        wno = h.Wno,
                        adm_no = h.AdmNo,
                        visit_date = h.JsDate.ToString(RecordDateFormat),
                        visit_time = h.JinTime.ToString(RecordTimeFormat),
                        doctor = h.DoctorUid,
                        group = (int) h.RecordingHistoryGroup,
                        group_name = h.RecordingHistoryGroup.ToString(),
                        code = h.Code,
                        key_code = h.KeyCode,
                        name = h.Name,
                        dose = h.TrDose,
                        days = h.TrDay,
                        count = h.TrCnt,
                        clr = h.Clr,
                        ono = h.Ono
                    })
                    .ToList();
            });
        }

        /// <summary>
        /// The years up to this one that have a visit table (JS{O|I}{yyyy}) in the EMR; the query
        /// names one table set a year and fails on a year the EMR does not keep.
        /// </summary>
        private List<int> RecordHistoryYears(환자구분 patientClass)
        {
            // The prefix is JS plus the class's string. The regex takes only names that are the
            // prefix followed by exactly four digits, in any case, so a name with anything after
            // the digits is skipped.
            var prefix = "JS" + patientClass.GetAlromexPatientClassString();
            var pattern = new Regex("^" + prefix + @"(\d{4})$", RegexOptions.IgnoreCase);
            return sysTableDao.GetSysTablesStartWith(prefix)
                .Select(t => pattern.Match(t.TableName ?? string.Empty))
                .Where(m => m.Success)
                .Select(m => int.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture))
                .Where(year => year <= DateTime.Today.Year)
                .ToList();
        }

        public Task<object> GetProcedure(string patientId, DateTime jsDateTime)
        {
            return RecordRun(async () =>
            {
                var procedures = await cpProcedureDao.GetJsDateCpProcedureAsync(patientId, jsDateTime);
                var consult = await cpConsultDao.GetCpConsultAsync(patientId, jsDateTime);
                // The day passed on is the date part only, so the answer's date carries no time.
                return RecordProcedureDay(jsDateTime.Date, procedures, consult);
            });
        }

        /// <summary>
        /// The days before jsDateTime's day that have procedures or a consult, newest first, each
        /// with its procedures and its latest consult.
        /// </summary>
        public Task<object> GetProcedures(string patientId, DateTime jsDateTime)
        {
            return RecordRun(async () =>
            {
                // Materialized so the per-day filters below go over these lists and not back to
                // the DAO.
                var procedures = (await cpProcedureDao.GetCpProceduresAsync(patientId, jsDateTime)).ToList();
                var consults = (await cpConsultDao.GetCpConsultsAsync(patientId, jsDateTime)).ToList();
                // Every day that has a procedure or a consult appears once. A day with only a
                // consult gets an empty procedure list, and a day with only procedures gets a null
                // consult; of several consults on one day, the highest Sno is taken.
                return procedures.Select(p => p.InDate.Date)
                    .Union(consults.Select(c => c.CsDate.Date))
                    .OrderByDescending(day => day)
                    .Select(day => RecordProcedureDay(day,
                        procedures.Where(p => p.InDate.Date == day),
                        consults.Where(c => c.CsDate.Date == day).OrderByDescending(c => c.Sno).FirstOrDefault()))
                    .ToList();
            });
        }

        public Task<object> UpdateProcedure(CpProcedure procedure)
        {
            return RecordRun(async () =>
            {
                // Rows are addressed by id alone, so a missing or non-positive id is rejected
                // before the DAO is called.
                if (procedure == null || procedure.id <= 0)
                {
                    return Failure(400, "The procedure id is required.");
                }

                // Only these editable fields are taken from the request; the other columns of the
                // model are left at their defaults.
                var count = await cpProcedureDao.UpdateAsync(new DaoModel.CpProcedure
                {
                    Sno = procedure.id,
                    Turn = procedure.turn,
                    Total = procedure.total,
                    Actor = procedure.actor,
                    CommentMemo = procedure.comment_memo,
                    Done = procedure.done
                });
                // Zero rows means no such procedure (404); a negative count is a failure (500);
                // otherwise true.
                if (count == 0)
                {
                    return Failure(404, $"No procedure {procedure.id}.");
                }
                return count < 0 ? Failure(500, "The procedure was not saved.") : true;
            });
        }

        /// <summary>
        /// Replaces the memo of the patient's consult on that day, or writes one when the day has
        /// none; the signed-in user becomes its adviser.
        /// </summary>
        public Task<object> UpdateConsult(CpConsult consult, string userId)
        {
            return RecordRun(async () =>
            {
                // An unset consult_date stays DateTime.MinValue, which is why that value counts as
                // missing.
                if (consult == null || string.IsNullOrEmpty(consult.patient_idx) || consult.consult_date == DateTime.MinValue)
                {
                    return Failure(400, "patient_idx and consult_date are required.");
                }

                // A UTC time is turned into local time before its date is taken, so a timestamp
                // near midnight lands on the local day the user meant.
                var day = (consult.consult_date.Kind == DateTimeKind.Utc ? consult.consult_date.ToLocalTime() : consult.consult_date).Date;
                // The day's consult is updated in place when it exists, so repeated calls do not
                // add rows for the same day.
                var existing = await cpConsultDao.GetCpConsultAsync(consult.patient_idx, day);
                int count;
                if (existing != null)
                {
                    existing.ConsultMemo = consult.consult;
                    existing.Adviser = userId;
                    count = await cpConsultDao.UpdateAsync(existing);
                }
                else
                {
                    count = await cpConsultDao.InsertAsync(new DaoModel.CpConsult
                    {
                        Cno = consult.patient_idx,
                        CsDate = day,
                        CsTime = DateTime.Now.TimeOfDay,
                        ConsultMemo = consult.consult,
                        Adviser = userId
                    });
                }
                if (count <= 0)
                {
                    return Failure(500, "The consult was not saved.");
                }

                // Read back for the answer; if it cannot be found, RecordConsult throws and
                // RecordRun answers 500.
                return RecordConsult(await cpConsultDao.GetCpConsultAsync(consult.patient_idx, day));
            });
        }

        private static PenChartRecordProcedureDay RecordProcedureDay(DateTime day, IEnumerable<DaoModel.CpProcedure> procedures, DaoModel.CpConsult consult)
        {
            // Procedures run in order of entry time, then Sno; a null consult stays null in the
            // answer.
            return new PenChartRecordProcedureDay
            {
                date = day.ToString(RecordDateFormat),
                procedures = procedures.OrderBy(p => p.InTime).ThenBy(p => p.Sno).Select(p => new PenChartRecordProcedure
                {
                    id = p.Sno,
                    patient_idx = p.Cno,
                    in_date = p.InDate.ToString(RecordDateFormat),
                    in_time = p.InTime.ToString(RecordTimeFormat),
                    turn = p.Turn,
                    total = p.Total,
                    tr_year = p.TrYear,
                    in_type = p.InType,
                    wno = p.Wno,
                    ono = p.Ono,
                    tr_code = p.TrCode,
                    k_name = p.KName,
                    e_name = p.EName,
                    actor = p.Actor,
                    comment_memo = p.CommentMemo,
                    doctor = p.Doctor,
                    done = p.Done,
                    parent_key = p.ParentKey,
                    issn_order = p.IssnOrder
                }).ToList(),
                consult = consult == null ? null : RecordConsult(consult)
            };
        }

        private static PenChartRecordConsult RecordConsult(DaoModel.CpConsult consult)
        {
            // Date and time columns are formatted separately with the file's two formats.
            return new PenChartRecordConsult
            {
                id = consult.Sno,
                patient_idx = consult.Cno,
                consult_date = consult.CsDate.ToString(RecordDateFormat),
                consult_time = consult.CsTime.ToString(RecordTimeFormat),
                consult = consult.ConsultMemo,
                adviser = consult.Adviser
            };
        }

        #endregion

        #region Images

        /// <summary>
        /// The patient's most recently used images, one page's worth.
        /// </summary>
        public Task<object> GetLatestPenChartImages(string patientNumber)
        {
            return RecordRun(async () =>
            {
                // Keeps the DAO's order and cuts it to one page's count.
                return (await penChartImageDao.GetLatest(patientNumber))
                    .Take(Constants.PenChart.NumberOfImagePerPage)
                    .Select(ImageResponse)
                    .ToList();
            });
        }

        /// <summary>
        /// A page (from 1) of the patient's images, newest first. filter: empty or "all" for every
        /// image, "yyyy-MM-dd" for the images made that day, "yyyy-MM-dd~yyyy-MM-dd" for those
        /// made from the first day to the last, both included.
        /// </summary>
        public Task<object> GetPenChartImages(string patientNumber, int page, string filter)
        {
            return RecordRun(async () =>
            {
                // The filter is turned into a DAO range first, so an unreadable filter answers 400
                // before any query.
                if (!ImageFilterRange(filter, out var from, out var to))
                {
                    return Failure(400, $"Unreadable filter \"{filter}\": use yyyy-MM-dd or yyyy-MM-dd~yyyy-MM-dd.");
                }

                var images = (await penChartImageDao.GetPenChartImages(patientNumber, from, to))
                    .OrderByDescending(i => i.CreatedAt)
                    .ThenByDescending(i => i.Id)
                    .ToList();
                var perPage = Constants.PenChart.NumberOfImagePerPage;
                // Pages below 1 are taken as page 1. A page past the end is not an error: it
                // answers an empty images list.
                var current = Math.Max(1, page);
                return new PenChartImagePage
                {
                    page = current,
                    page_count = (images.Count + perPage - 1) / perPage,
                    total_count = images.Count,
                    images = images.Skip((current - 1) * perPage).Take(perPage).Select(ImageResponse).ToList()
                };
            });
        }

        /// <summary>
        /// Stores an image and its thumbnail, the multipart parts "image" and "thumbnail".
        /// </summary>
        public Task<object> SavePenChartImage(Stream body, string patientNumber, string userId)
        {
            return RecordRun(async () =>
            {
                // Files go under the Image folder, in a subfolder per patient.
                var upload = ImageUpload(body, Path.Combine(Constants.PenChart.Image, patientNumber), out var failure);
                if (upload == null)
                {
                    return failure;
                }

                // Both paths are stored plain and encrypted; answers carry only the encrypted
                // form.
                var count = penChartImageDao.Insert(new DaoModel.PenChartImage
                {
                    PatientNumber = patientNumber,
                    ImageUBRSPath = upload.Item1,
                    ImageHashPath = CryptUtil.EncryptString(upload.Item1),
                    ThumbnailUBRSPath = upload.Item2,
                    ThumbnailHashPath = CryptUtil.EncryptString(upload.Item2),
                    CreatedUserID = userId
                });
                if (count <= 0)
                {
                    // When the row is not saved, the uploaded files are removed, so the store
                    // keeps no files without a row.
                    ImageRemoveFiles(upload.Item1, upload.Item2);
                    return Failure(500, "The image was not saved.");
                }

                // The new row is found by its image path, which the timestamp and GUID in the file
                // name make unique.
                var saved = (await penChartImageDao.GetLatest(patientNumber)).First(i => i.ImageUBRSPath == upload.Item1);
                return ImageResponse(saved);
            });
        }

        public Task<object> UpdatePenChartImageUsedAt(int imageId)
        {
            return RecordRun(async () =>
            {
                // Zero rows means no such image (404); a negative count is a failure (500);
                // otherwise the row is read again.
                var count = await penChartImageDao.UpdateUsedAt(imageId);
                if (count == 0)
                {
                    return Failure(404, $"No image {imageId}.");
                }
                return count < 0 ? Failure(500, "The image was not changed.") : ImageResponse(penChartImageDao.Get(imageId));
            });
        }

        /// <summary>
        /// Deletes the row, then the image and thumbnail from the file store and the local cache.
        /// </summary>
        public Task<object> DeletePenChartImage(int imageId)
        {
            return RecordRun(async () =>
            {
                // Read before deleting, because the file paths are needed after the row is gone.
                var image = penChartImageDao.Get(imageId);
                if (image == null)
                {
                    return Failure(404, $"No image {imageId}.");
                }
                if (await penChartImageDao.Delete(imageId) <= 0)
                {
                    return Failure(500, "The image was not deleted.");
                }
                // Files are removed only after the row is deleted; a failed file removal is
                // logged, and the call still answers true.
                ImageRemoveFiles(image.ImageUBRSPath, image.ThumbnailUBRSPath);
                return true;
            });
        }

        /// <summary>
        /// Exposes the encrypted paths only, never the plain file-store paths.
        /// </summary>
        private static PenChartImageInfo ImageResponse(DaoModel.PenChartImage image)
        {
            return new PenChartImageInfo
            {
                id = image.Id,
                patient_number = image.PatientNumber,
                image_path = image.ImageHashPath,
                thumbnail_path = image.ThumbnailHashPath,
                used_at = image.UsedAt,
                created_at = image.CreatedAt,
                created_user_id = image.CreatedUserID
            };
        }

        /// <summary>
        /// The DAO's range for a filter. For every image it takes from == to; a day range runs
        /// from the first day's midnight to the last day's 23:59:59.
        /// </summary>
        private static bool ImageFilterRange(string filter, out DateTime from, out DateTime to)
        {
            // Both outs are set first, so every return leaves them defined; for every image they
            // stay equal at MinValue.
            from = to = DateTime.MinValue;
            if (string.IsNullOrWhiteSpace(filter) || filter.Trim().Equals("all", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            // One part names a single day, and two parts name a range. An empty side, as in a
            // filter ending with ~, fails the parse.
            var days = filter.Split('~');
            var parsed = new List<DateTime>();
            foreach (var day in days)
            {
                if (!DateTime.TryParseExact(day.Trim(), RecordDateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out var value))
                {
                    return false;
                }
                parsed.Add(value);
            }
            // More than two parts, or a last day before the first, is unreadable.
            if (parsed.Count > 2 || parsed.Last() < parsed.First())
            {
                return false;
            }

            from = parsed.First();
            // For a single day, from is that day's midnight and to is the next midnight minus one
            // second.
            to = parsed.Last().Date.AddDays(1).AddSeconds(-1);
            return true;
        }

        /// <summary>
        /// Reads the parts "image" and "thumbnail" of a multipart body and stores both under the
        /// folder, in the local cache and the file store. Answers the two file-store paths, or null
        /// with the failure.
        /// </summary>
        private static Tuple<string, string> ImageUpload(Stream body, string folder, out Error failure)
        {
            failure = null;
            // A body that is not multipart gives null here and answers 400.
            var form = MultipartFormData.Parse(body);
            if (form == null)
            {
                failure = Failure(400, "The body is not multipart/form-data.");
                return null;
            }

            var image = form.File("image");
            var thumbnail = form.File("thumbnail");
            // Both parts must be present and non-empty.
            if (image == null || image.Data.Length == 0 || thumbnail == null || thumbnail.Data.Length == 0)
            {
                failure = Failure(400, "The parts \"image\" and \"thumbnail\" are required.");
                return null;
            }

            // A timestamp to the millisecond plus a hyphen-free GUID keeps names unique. The
            // thumbnail reuses the name behind the Thumb prefix, so a pair can be matched.
            var name = $"{DateTime.Now:yyyyMMddHHmmssfff}_{Guid.NewGuid():N}";
            var imagePath = Path.Combine(folder, name + ImageExtension(image.FileName));
            var thumbnailPath = Path.Combine(folder, Constants.PenChart.Thumb + name + ImageExtension(thumbnail.FileName));
            // The thumbnail is stored only if the image was. On any failure, both paths are
            // removed, which also clears a cache copy written before the store refused it.
            var code = ImageStoreFile(image.Data, imagePath);
            if (code == UBRSUtil.SuccessCode)
            {
                code = ImageStoreFile(thumbnail.Data, thumbnailPath);
            }
            if (code != UBRSUtil.SuccessCode)
            {
                ImageRemoveFiles(imagePath, thumbnailPath);
                failure = Failure(500, UBRSUtil.GetErrorMsg(code));
                return null;
            }
            // Item1 is the image path and Item2 the thumbnail path, both relative to the file
            // store.
            return Tuple.Create(imagePath, thumbnailPath);
        }

        private static string ImageExtension(string fileName)
        {
            // GetExtension includes the dot; a missing extension or one longer than 10 characters
            // becomes .png, and others are lower-cased. For example, photo.JPG gives .jpg.
            var extension = Path.GetExtension(fileName ?? string.Empty);
            return string.IsNullOrEmpty(extension) || extension.Length > 10 ? ".png" : extension.ToLowerInvariant();
        }

        private static int ImageStoreFile(byte[] data, string remotePath)
        {
            // The cache mirrors the file-store path under the tmp folder, so one relative path
            // names both copies.
            var localPath = Path.Combine(Constants.Uris.FilesTmpPath, remotePath);
            Directory.CreateDirectory(Path.GetDirectoryName(localPath));
            File.WriteAllBytes(localPath, data);
            // The upload reads the cache copy, which stays in place after success; the returned
            // code is compared with SuccessCode by callers.
            return UBRSUtil.PutFile(Constants.UBRS.ServiceCodeMPenChart, localPath, remotePath);
        }

        private static void ImageRemoveFiles(params string[] remotePaths)
        {
            // Null or empty paths are skipped, so rows with a missing thumbnail path can be passed
            // as they are.
            foreach (var remotePath in remotePaths.Where(p => !string.IsNullOrEmpty(p)))
            {
                var localPath = Path.Combine(Constants.Uris.FilesTmpPath, remotePath);
                if (File.Exists(localPath))
                {
                    File.Delete(localPath);
                }
                // A store failure is only logged, never thrown, so callers finish their work
                // whatever the file store answers.
                var code = UBRSUtil.DeleteFile(Constants.UBRS.ServiceCodeMPenChart, remotePath);
                if (code != UBRSUtil.SuccessCode)
                {
                    LogService.Instance.Error($"[PenChart] {UBRSUtil.GetErrorMsg(code)} {remotePath}");
                }
            }
        }

        #endregion

        #region Stickers

        /// <summary>
        /// The default categories, then the user's own.
        /// </summary>
        public Task<object> GetAllPenChartStickerCategories(string userId)
        {
            return RecordRun(async () =>
            {
                // Defaults are ordered by ID; the user's own categories keep the DAO's order.
                var defaults = (await penChartStickerCategoryDao.GetAllDefault()).OrderBy(c => c.ID).Select(c => StickerCategoryResponse(c, true));
                var own = (await penChartStickerCategoryDao.GetAll(userId)).Select(c => StickerCategoryResponse(c, false));
                return defaults.Concat(own).ToList();
            });
        }

        public Task<object> CreatePenChartStickerCategory(string name, string userId)
        {
            return RecordRun(async () =>
            {
                // The name is passed to the DAO as given, without checks here.
                if (await penChartStickerCategoryDao.Insert(name, userId) <= 0)
                {
                    return Failure(500, "The category was not saved.");
                }
                // The new ID is not returned by the insert, so the newest category of this user
                // with this name is taken.
                var created = (await penChartStickerCategoryDao.GetAll(userId)).Where(c => c.Name == name).OrderByDescending(c => c.ID).First();
                return StickerCategoryResponse(created, false);
            });
        }

        public Task<object> ModifyPenChartStickerCategory(StickerCategory category)
        {
            return RecordRun(async () =>
            {
                // Checked first so a missing category answers 404 rather than a failed update.
                if (penChartStickerCategoryDao.Get(category.id) == null)
                {
                    return Failure(404, $"No category {category.id}.");
                }
                if (await penChartStickerCategoryDao.Update(category.id, category.name) <= 0)
                {
                    return Failure(500, "The category was not changed.");
                }
                return StickerCategoryResponse(penChartStickerCategoryDao.Get(category.id), false);
            });
        }

        /// <summary>
        /// Deletes one of the user's own categories with its stickers and their files.
        /// </summary>
        public Task<object> DeletePenChartStickerCategory(int categoryId)
        {
            return RecordRun(async () =>
            {
                if (penChartStickerCategoryDao.Get(categoryId) == null)
                {
                    return Failure(404, $"No category {categoryId}.");
                }
                // Each sticker's files are removed only when its row was deleted. A sticker whose
                // row delete fails keeps its files.
                foreach (var sticker in await penChartStickerDao.GetStickers(categoryId))
                {
                    if (await penChartStickerDao.Delete(sticker.ID) > 0)
                    {
                        ImageRemoveFiles(sticker.StickerUBRSPath, sticker.ThumbnailUBRSPath);
                    }
                }
                // If this delete fails, the stickers removed above stay removed.
                if (await penChartStickerCategoryDao.Delete(categoryId) <= 0)
                {
                    return Failure(500, "The category was not deleted.");
                }
                return true;
            });
        }

        /// <summary>
        /// The most recently used stickers, default and the user's own together, one page's worth.
        /// </summary>
        public Task<object> GetPenChartStickerLatest(string userId)
        {
            return RecordRun(async () =>
            {
                // Default and own stickers are merged before sorting, so either kind can fill the
                // page.
                var defaults = (await penChartStickerDao.GetAllDefault()).Select(s => StickerResponse(s, true));
                var own = (await penChartStickerDao.GetAll(userId)).Select(s => StickerResponse(s, false));
                return defaults.Concat(own)
                    .OrderByDescending(s => s.used_at)
                    .Take(Constants.PenChart.NumberOfImagePerPage)
                    .ToList();
            });
        }

        /// <summary>
        /// The stickers of a category, most recently used first; "default_{n}" names a default
        /// category.
        /// </summary>
        public Task<object> GetPenChartStickerInCategory(string categoryId)
        {
            return RecordRun(async () =>
            {
                // The id decides which table is asked: default categories are checked against the
                // default list, and own ones by Get.
                if (!StickerId(categoryId, out var id, out var isDefault))
                {
                    return Failure(400, $"Unreadable category id \"{categoryId}\".");
                }
                if (isDefault)
                {
                    if ((await penChartStickerCategoryDao.GetAllDefault()).All(c => c.ID != id))
                    {
                        return Failure(404, $"No category {categoryId}.");
                    }
                    return (await penChartStickerDao.GetStickersDefault(id)).Select(s => StickerResponse(s, true)).ToList();
                }
                if (penChartStickerCategoryDao.Get(id) == null)
                {
                    return Failure(404, $"No category {categoryId}.");
                }
                return (await penChartStickerDao.GetStickers(id)).Select(s => StickerResponse(s, false)).ToList();
            });
        }

        /// <summary>
        /// Adds a sticker to one of the user's own categories: the multipart parts "image" and
        /// "thumbnail", as for images.
        /// </summary>
        public Task<object> SavePenChartSticker(Stream body, int categoryId, string userId)
        {
            return RecordRun(async () =>
            {
                if (penChartStickerCategoryDao.Get(categoryId) == null)
                {
                    return Failure(404, $"No category {categoryId}.");
                }

                // Files go under the Sticker folder, in a subfolder per user; a null user puts
                // them in the Sticker folder itself.
                var upload = ImageUpload(body, Path.Combine(Constants.PenChart.Sticker, userId ?? string.Empty), out var failure);
                if (upload == null)
                {
                    return failure;
                }

                // The same plain and encrypted path pairs as for images.
                var count = await penChartStickerDao.Insert(new DaoModel.PenChartSticker
                {
                    CategoryId = categoryId,
                    StickerUBRSPath = upload.Item1,
                    StickerHashPath = CryptUtil.EncryptString(upload.Item1),
                    ThumbnailUBRSPath = upload.Item2,
                    ThumbnailHashPath = CryptUtil.EncryptString(upload.Item2),
                    CreatedUserID = userId
                });
                if (count <= 0)
                {
                    ImageRemoveFiles(upload.Item1, upload.Item2);
                    return Failure(500, "The sticker was not saved.");
                }

                // Found again by its file path, unique for the same reason as for images.
                var saved = (await penChartStickerDao.GetStickers(categoryId)).First(s => s.StickerUBRSPath == upload.Item1);
                return StickerResponse(saved, false);
            });
        }

        /// <summary>
        /// Deletes one of the user's own stickers with its files.
        /// </summary>
        public Task<object> DeletePenChartSticker(int stickerId)
        {
            return RecordRun(async () =>
            {
                // Read first, so the file paths are known once the row is gone.
                var sticker = penChartStickerDao.Get(stickerId);
                if (sticker == null)
                {
                    return Failure(404, $"No sticker {stickerId}.");
                }
                if (await penChartStickerDao.Delete(stickerId) <= 0)
                {
                    return Failure(500, "The sticker was not deleted.");
                }
                ImageRemoveFiles(sticker.StickerUBRSPath, sticker.ThumbnailUBRSPath);
                return true;
            });
        }

        /// <summary>
        /// Marks a sticker used now; "default_{n}" names a default sticker, "{n}" one of the user's.
        /// </summary>
        public Task<object> UpdatePenChartStickerUsedAt(string stickerId)
        {
            return RecordRun(async () =>
            {
                if (!StickerId(stickerId, out var id, out var isDefault))
                {
                    return Failure(400, $"Unreadable sticker id \"{stickerId}\".");
                }
                // The DAO is told which kind of sticker it is; zero rows answer 404 and a negative
                // count 500.
                var count = await penChartStickerDao.UpdateUsedAt(id, isDefault);
                if (count == 0)
                {
                    return Failure(404, $"No sticker {stickerId}.");
                }
                if (count < 0)
                {
                    return Failure(500, "The sticker was not changed.");
                }
                // Read back from the table that matches the kind, so the answer keeps the caller's
                // id form.
                return StickerResponse(isDefault ? penChartStickerDao.GetDefault(id) : penChartStickerDao.Get(id), isDefault);
            });
        }

        /// <summary>
        /// Reads "default_{n}" (a default sticker or category) or "{n}" (the user's own).
        /// </summary>
        private static bool StickerId(string value, out int id, out bool isDefault)
        {
            // A null id becomes empty, which then fails the parse.
            value ??= string.Empty;
            isDefault = value.StartsWith(Constants.PenChart.Default, StringComparison.OrdinalIgnoreCase);
            var number = isDefault ? value.Substring(Constants.PenChart.Default.Length) : value;
            // NumberStyles.None allows digits only, with no sign, spaces or separators. For
            // example, "default_12" gives 12 and default, "DEFAULT_12" the same, "12" gives 12 and
            // own, while "-3" and a bare prefix fail.
            return int.TryParse(number, NumberStyles.None, CultureInfo.InvariantCulture, out id);
        }

        /// <summary>
        /// The inverse of StickerId: (12, true) gives "default_12" and (12, false) gives "12".
        /// </summary>
        private static string StickerKey(int id, bool isDefault)
        {
            return (isDefault ? Constants.PenChart.Default : string.Empty) + id.ToString(CultureInfo.InvariantCulture);
        }

        private static StickerCategoryInfo StickerCategoryResponse(DaoModel.PenChartStickerCategory category, bool isDefault)
        {
            return new StickerCategoryInfo
            {
                id = StickerKey(category.ID, isDefault),
                name = category.Name,
                is_default = isDefault,
                created_at = category.CreatedAt
            };
        }

        private static StickerInfo StickerResponse(DaoModel.PenChartSticker sticker, bool isDefault)
        {
            return new StickerInfo
            {
                id = StickerKey(sticker.ID, isDefault),
                category_id = StickerKey(sticker.CategoryId, isDefault),
                is_default = isDefault,
                image_path = sticker.StickerHashPath,
                thumbnail_path = sticker.ThumbnailHashPath,
                used_at = sticker.UsedAt,
                created_at = sticker.CreatedAt,
                created_user_id = sticker.CreatedUserID
            };
        }

        #endregion

        /// <summary>
        /// Runs a route's work; an exception is logged and answered as a 500 Error.
        /// </summary>
        private static async Task<object> RecordRun(Func<Task<object>> work)
        {
            // Every route returns object, so callers must tell an Error from a result; the
            // exception message is sent back as the 500 text.
            try
            {
                return await work();
            }
            catch (Exception ex)
            {
                LogService.Instance.Error(ex);
                return Failure(500, ex.Message);
            }
        }
    }
}
