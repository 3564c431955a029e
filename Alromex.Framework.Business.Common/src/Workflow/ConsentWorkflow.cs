using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Alromex.Framework.Business.Common.Model;
using Alromex.Framework.Business.Common.Model.APIs;
using Alromex.Framework.Business.Common.Util;
using Alromex.Framework.Business.Common.Workflow.Base;
using Alromex.Framework.Common;
using Alromex.Framework.Common.Global.CommonType;
using Alromex.Framework.Common.Global.Constant;
using Alromex.Framework.Common.Global.Enums;
using Alromex.Framework.Common.Global.Util;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository;
using Newtonsoft.Json;
using PenChartDevice = Alromex.Framework.Dao.Model.PenChartDevice;

namespace Alromex.Framework.Business.Common.Workflow
{
    /// <summary>
    /// The consent API (/api/consent/) over the DAOs: device requests, the clinic's PCs, the consent
    /// waiting list and the documents of its entries. A waiting entry's form is UBE_Documents'
    /// binary; the signed PDF goes to the file store (ubdoc) and becomes an issued document. Files
    /// handed to the tablet are written under Files\tmp\MConsentForm, where GET /file/{path} reads
    /// them.
    /// </summary>
    public class ConsentWorkflow : IConsentWorkflow
    {
        private readonly IConsentWaitingListDao consentWaitingListDao;
        private readonly IUBEDocumentDao ubeDocumentDao;
        private readonly IPcInfoDao pcInfoDao;
        private readonly IPenChartDeviceDao penChartDeviceDao;

        public ConsentWorkflow(
            IConsentWaitingListDao consentWaitingListDao,
            IUBEDocumentDao ubeDocumentDao,
            IPcInfoDao pcInfoDao,
            IPenChartDeviceDao penChartDeviceDao)
        {
            this.consentWaitingListDao = consentWaitingListDao;
            this.ubeDocumentDao = ubeDocumentDao;
            this.pcInfoDao = pcInfoDao;
            this.penChartDeviceDao = penChartDeviceDao;
        }

        /// <summary>
        /// The folder GET /file/{path} serves from; paths handed out are relative to it.
        /// </summary>
        private static string ConsentFormFolder => Path.Combine(Constants.Uris.FilesTmpPath, Constants.Uris.MConsentForm);

        /// <summary>
        /// The failure result of every method: errorCode becomes the HTTP status.
        /// </summary>
        private static ConsentAPI.Response.Error Failure(int errorCode, string message)
        {
            return new ConsentAPI.Response.Error { errorCode = errorCode, message = message };
        }

        private static object Run(Func<object> work)
        {
            try
            {
                return work();
            }
            catch (Exception ex)
            {
                LogService.Instance.Error(ex);
                return Failure(500, ex.Message);
            }
        }

        #region << Device >>

        /// <summary>
        /// A device unknown so far is registered waiting for approval and answered Approved (its
        /// request is accepted). A known one answers its state: RequestCompleted once approved;
        /// Rejected when someone has handled the request (the row carries a ModifiedUserId)
        /// without approving it; otherwise Waiting, since its request is still pending.
        /// </summary>
        public async Task<object> DeviceCertification(ConsentAPI.Request.Device request, string deviceId, string userId)
        {
            try
            {
                if (string.IsNullOrEmpty(deviceId))
                {
                    return Failure(400, "단말기 아이디가 없습니다.");
                }

                var device = await penChartDeviceDao.GetPenChartDeviceAsync(deviceId);
                if (device == null)
                {
                    var count = await penChartDeviceDao.InsertAsync(new PenChartDevice
                    {
                        Id = deviceId,
                        UserId = userId,
                        DeviceManufacturer = request?.deviceManufacturer,
                        DeviceName = request?.deviceName,
                        DeviceInfo = JsonConvert.SerializeObject(new DeviceInfo
                        {
                            ItemType = ItemType.Consent,
                            LastLoginDateTime = DateTime.Now
                        }),
                        IsApproved = false
                    });
                    if (count <= 0)
                    {
                        return Failure(500, "단말기 인증 요청을 저장하지 못했습니다.");
                    }
                    return new ConsentAPI.Response.Device { statusCode = DeviceStatus.Approved };
                }

                var status = device.IsApproved
                    ? DeviceStatus.RequestCompleted
                    : string.IsNullOrEmpty(device.ModifiedUserId) ? DeviceStatus.Waiting : DeviceStatus.Rejected;
                return new ConsentAPI.Response.Device { statusCode = status };
            }
            catch (Exception ex)
            {
                LogService.Instance.Error(ex);
                return Failure(500, ex.Message);
            }
        }

        #endregion

        #region << Pc >>

        public async Task<object> GetPcInfos()
        {
            try
            {
                var pcs = await pcInfoDao.GetAllAsync();
                return pcs.Select(pc => new ConsentPcInfo
                {
                    PcId = pc.PcId,
                    Ip = pc.IpAddr,
                    MainManagerUserId = pc.Manage1,
                    SubManagerUserId = pc.Manage2,
                    MainManagerUserName = pc.Man1Name,
                    SubManagerUserName = pc.Man2Name,
                    HospitalId = pc.YoyangNum,
                    HospitalName = pc.YyName,
                    SequenceNumber = pc.SNo,
                    MachineId = pc.MId
                }).ToList();
            }
            catch (Exception ex)
            {
                LogService.Instance.Error(ex);
                return Failure(500, ex.Message);
            }
        }

        #endregion

        #region << Waiting list >>

        public Task<object> GetConsentWaitingList(int waitId)
        {
            return Task.Run(() => Run(() =>
            {
                return (object) consentWaitingListDao.Get(waitId) ?? Failure(404, "동의서 대기 항목이 없습니다.");
            }));
        }

        /// <summary>
        /// The open entries (waiting or being written), newest first. The search text matches the
        /// patient's name or number (any part, any case); pcIds keeps the entries requested from
        /// those PCs (ReqPCId), an empty list keeps all. offset entries are skipped and at most
        /// limit returned; a limit of 0 or less returns the rest.
        /// </summary>
        public Task<object> GetAllConsentWaitingLists(int offset, int limit, string searchText, string[] pcIds)
        {
            return Task.Run(() => Run(() =>
            {
                IEnumerable<ConsentWaitingList> entries = consentWaitingListDao.GetAll();

                var search = searchText?.Trim();
                if (!string.IsNullOrEmpty(search))
                {
                    entries = entries.Where(e => Contains(e.Patient, search) || Contains(e.CNo, search));
                }

                var pcs = (pcIds ?? new string[0]).Where(p => !string.IsNullOrEmpty(p)).ToArray();
                if (pcs.Length > 0)
                {
                    entries = entries.Where(e => pcs.Contains(e.ReqPCId, StringComparer.OrdinalIgnoreCase));
                }

                entries = entries.Skip(Math.Max(offset, 0));
                if (limit > 0)
                {
                    entries = entries.Take(limit);
                }
                return entries.ToList();
            }));
        }

        private static bool Contains(string value, string search)
        {
            return value != null && value.IndexOf(search, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        #endregion

        #region << Document >>

        /// <summary>
        /// The entry's document, copied under the consent-form folder: the issued copy when the entry
        /// has one (from the file store), else the form of UBE_Documents.
        /// </summary>
        public Task<object> GetDocument(int waitingId)
        {
            return Task.Run(() => Run(() =>
            {
                var waiting = consentWaitingListDao.Get(waitingId);
                if (waiting == null)
                {
                    return Failure(404, "동의서 대기 항목이 없습니다.");
                }

                var issued = waiting.IssuedDocumentsId > 0 ? ubeDocumentDao.GetIssuedDocument(waiting.IssuedDocumentsId) : null;
                string relativePath;
                if (issued != null && !string.IsNullOrEmpty(issued.DocumentSavedPath))
                {
                    relativePath = issued.DocumentSavedPath;
                    var code = UBRSUtil.GetFile(Constants.UBRS.ServiceCodeUBDoc, relativePath, Path.Combine(ConsentFormFolder, relativePath));
                    if (code != UBRSUtil.SuccessCode)
                    {
                        LogService.Instance.Error($"[전자동의서] {UBRSUtil.GetErrorMsg(code)} ({relativePath})");
                        return Failure(404, UBRSUtil.GetErrorMsg(code));
                    }
                }
                else
                {
                    var document = ubeDocumentDao.GetUBEDocument(waiting.DocumentId);
                    if (document?.DocumentBinary == null || document.DocumentBinary.Length == 0)
                    {
                        return Failure(404, "동의서 양식이 없습니다.");
                    }
                    relativePath = Path.Combine("Form", $"{document.DocumentID}.pdf");
                    WriteFile(relativePath, document.DocumentBinary);
                }

                return ToDocument(waiting, issued, relativePath);
            }));
        }

        /// <summary>
        /// The body is multipart/form-data whose (first) file part is the signed PDF. It is stored
        /// in the file store (ubdoc) under {year}\{waitId}_{time}.pdf, with a copy at the same path
        /// under the consent-form folder; an issued document and its customer row are written for the
        /// entry's patient (numbered per document and year, issued by the requesting user), marked
        /// complete (pdf), and the entry takes its id and the Completed state.
        /// </summary>
        public Task<object> SaveDocument(Stream body, int waitId)
        {
            return Task.Run(() => Run(() =>
            {
                var waiting = consentWaitingListDao.Get(waitId);
                if (waiting == null)
                {
                    return Failure(404, "동의서 대기 항목이 없습니다.");
                }

                var file = MultipartFormData.Parse(body)?.Files.FirstOrDefault();
                if (file?.Data == null || file.Data.Length == 0)
                {
                    return Failure(400, "서명된 동의서 파일이 없습니다.");
                }

                var now = DateTime.Now;
                var relativePath = Path.Combine(now.ToString("yyyy"), $"{waitId}_{now:yyyyMMddHHmmssfff}.pdf");
                var localPath = WriteFile(relativePath, file.Data);
                var code = UBRSUtil.PutFile(Constants.UBRS.ServiceCodeUBDoc, localPath, relativePath);
                if (code != UBRSUtil.SuccessCode)
                {
                    LogService.Instance.Error($"[전자동의서] {UBRSUtil.GetErrorMsg(code)} ({relativePath})");
                    return Failure(500, UBRSUtil.GetErrorMsg(code));
                }

                var issuedDocumentNo = ubeDocumentDao.GetIssuedDocumentNo(waiting.DocumentId, now.Year);
                var issuedDocumentId = ubeDocumentDao.InsertUBEIssuedDocumentAndCustomer(new UBEDocumentInsertModel
                {
                    DocumentId = waiting.DocumentId,
                    IssuedDocumentNo = issuedDocumentNo,
                    UserId = waiting.ReqUserId,
                    Title = waiting.Title,
                    UBRSPath = relativePath,
                    Cno = waiting.CNo,
                    PatientName = waiting.Patient
                });
                if (issuedDocumentId <= 0)
                {
                    return Failure(500, "발행 문서를 저장하지 못했습니다.");
                }

                ubeDocumentDao.UpdateUBEIssuedDocumentState(issuedDocumentId, ConsentWaitingState.Completed);
                consentWaitingListDao.UpdateIssuedDocumentId(waitId, issuedDocumentId);
                consentWaitingListDao.UpdateWaitingState(waitId, ConsentWaitingState.Completed);

                return ToDocument(consentWaitingListDao.Get(waitId), ubeDocumentDao.GetIssuedDocument(issuedDocumentId), relativePath);
            }));
        }

        /// <summary>
        /// Removes the waiting entry and, when it has one, its issued document: both rows, the stored
        /// file and its local copy.
        /// </summary>
        public Task<object> DeleteDocument(int waitId)
        {
            return Task.Run(() => Run(() =>
            {
                var waiting = consentWaitingListDao.Get(waitId);
                if (waiting == null)
                {
                    return Failure(404, "동의서 대기 항목이 없습니다.");
                }
                if (!consentWaitingListDao.Delete(waitId))
                {
                    return Failure(500, "동의서 대기 항목을 삭제하지 못했습니다.");
                }

                if (waiting.IssuedDocumentsId > 0)
                {
                    var issued = ubeDocumentDao.GetIssuedDocument(waiting.IssuedDocumentsId);
                    ubeDocumentDao.DeleteIssuedDocumentCustomer(waiting.IssuedDocumentsId);
                    ubeDocumentDao.DeleteIssuedDocument(waiting.IssuedDocumentsId);
                    if (!string.IsNullOrEmpty(issued?.DocumentSavedPath))
                    {
                        UBRSUtil.DeleteFile(Constants.UBRS.ServiceCodeUBDoc, issued.DocumentSavedPath);
                        var localPath = Path.Combine(ConsentFormFolder, issued.DocumentSavedPath);
                        if (File.Exists(localPath)) File.Delete(localPath);
                    }
                }
                return true;
            }));
        }

        private static string WriteFile(string relativePath, byte[] data)
        {
            var localPath = Path.Combine(ConsentFormFolder, relativePath);
            Directory.CreateDirectory(Path.GetDirectoryName(localPath));
            File.WriteAllBytes(localPath, data);
            return localPath;
        }

        private static ConsentDocument ToDocument(ConsentWaitingList waiting, UBEIssuedDocument issued, string relativePath)
        {
            return new ConsentDocument
            {
                waitId = waiting.WaitId,
                documentId = waiting.DocumentId,
                title = waiting.Title,
                state = waiting.State,
                issuedDocumentId = issued?.IssuedDocumentsID ?? 0,
                issuedDocumentNo = issued?.IssuedDocumentNo,
                path = CryptUtil.EncryptString(relativePath)
            };
        }

        #endregion
    }
}
