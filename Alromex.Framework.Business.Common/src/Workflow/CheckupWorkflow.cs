/*
 * Implements the checkup API through DAOs and one device service. Each call answers a response
 * model, true, or Failure with an HTTP status and a message. Device calls read and write
 * PenChartDevice rows. Patient, questionnaire and consent calls first confirm that the checkup
 * exists. The PIN and the options are per-user settings stored by key and written through one
 * upsert helper. SaveConsent writes the upload to a temp file and pushes it to the file store.
 * Only after a successful upload does it insert or repoint the consent row.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Alromex.Framework.Business.Common.Model;
using Alromex.Framework.Business.Common.Model.APIs;
using Alromex.Framework.Business.Common.Model.Checkup;
using Alromex.Framework.Business.Common.Service.Base;
using Alromex.Framework.Business.Common.Util;
using Alromex.Framework.Business.Common.Workflow.Base;
using Alromex.Framework.Common.Global.CommonType;
using Alromex.Framework.Common.Global.Enums;
using Alromex.Framework.Dao.Repository;
using Newtonsoft.Json;
using Constants = Alromex.Framework.Common.Global.Constant.Constants;
using CryptUtil = Alromex.Framework.Common.Global.Util.CryptUtil;
using DaoModel = Alromex.Framework.Dao.Model;
using DaoCheckup = Alromex.Framework.Dao.Model.Checkup;
using static Alromex.Framework.Business.Common.Model.APIs.Error;

namespace Alromex.Framework.Business.Common.Workflow
{
    /// <summary>
    /// The checkup API over the DAOs: devices, the checkup and its patient, questionnaires, the
    /// user's PIN and app options (user settings), and the signed consents, kept in the file store
    /// under the checkup service code.
    /// </summary>
    public class CheckupWorkflow : ICheckupWorkflow
    {
        /// <summary>
        /// The device rows. DeviceCertification and DeleteDevice write them directly, while
        /// UpdateDeviceInfo goes through penChartDeviceService instead.
        /// </summary>
        private readonly IPenChartDeviceDao penChartDeviceDao;
        private readonly IPenChartDeviceService penChartDeviceService;
        /// <summary>
        /// Used only by DeletePinNumber, which verifies the user's password before removing the
        /// PIN.
        /// </summary>
        private readonly ILoginWorkflow loginWorkflow;
        private readonly ICheckupDao checkupDao;
        private readonly IPatientDao patientDao;
        private readonly ICheckupQuestionnaireDao checkupQuestionnaireDao;
        /// <summary>
        /// Per-user key/value settings. The PIN and the serialized options each live under their
        /// own Constants.UserSetting key.
        /// </summary>
        private readonly IUserSettingDao userSettingDao;
        private readonly ICheckupConsentSampleDao checkupConsentSampleDao;
        /// <summary>
        /// Consent rows, looked up by the pair (checkupId, consentSampleId) and treated as one row
        /// per pair.
        /// </summary>
        private readonly ICheckupConsentDao checkupConsentDao;

        /// <summary>
        /// Stores each collaborator as given; nothing here checks it.
        /// </summary>
        public CheckupWorkflow(
            IPenChartDeviceDao penChartDeviceDao,
            IPenChartDeviceService penChartDeviceService,
            ILoginWorkflow loginWorkflow,
            ICheckupDao checkupDao,
            IPatientDao patientDao,
            ICheckupQuestionnaireDao checkupQuestionnaireDao,
            IUserSettingDao userSettingDao,
            ICheckupConsentSampleDao checkupConsentSampleDao,
            ICheckupConsentDao checkupConsentDao)
        {
            this.penChartDeviceDao = penChartDeviceDao;
            this.penChartDeviceService = penChartDeviceService;
            this.loginWorkflow = loginWorkflow;
            this.checkupDao = checkupDao;
            this.patientDao = patientDao;
            this.checkupQuestionnaireDao = checkupQuestionnaireDao;
            this.userSettingDao = userSettingDao;
            this.checkupConsentSampleDao = checkupConsentSampleDao;
            this.checkupConsentDao = checkupConsentDao;
        }

        #region Device

        /// <summary>
        /// Whether the device is registered and approved (the gate of every route but sign-in and
        /// the device routes).
        /// </summary>
        public async Task<object> GetDeviceApproval(string deviceId)
        {
            // A null or empty ID answers false before any lookup, so the DAO never receives it.
            if (string.IsNullOrEmpty(deviceId)) return false;
            // An unknown device and a registered but unapproved one both answer false.
            var device = await penChartDeviceDao.GetPenChartDeviceAsync(deviceId);
            return device != null && device.IsApproved;
        }

        /// <summary>
        /// Delegates wholly to the device service; no check or mapping happens here.
        /// </summary>
        public Task UpdateDeviceInfo(string deviceId, DeviceInfo info)
        {
            return penChartDeviceService.UpdateDeviceInfo(deviceId, info);
        }

        /// <summary>
        /// Asks for the device's approval: a new device is registered unapproved, an unapproved one
        /// has its request renewed; both answer RequestCompleted. An approved device is left as it
        /// is and answers Approved.
        /// </summary>
        public async Task<object> DeviceCertification(CheckupDeviceRequest request)
        {
            // request is dereferenced at once, so a non-null request is required.
            var device = await penChartDeviceDao.GetPenChartDeviceAsync(request.DeviceId);
            // An approved device returns before any write, so repeating the request never alters
            // its row or its approval.
            if (device != null && device.IsApproved)
            {
                return new CheckupAuthMe { StatusCode = (int) DeviceStatus.Approved };
            }

            int count;
            if (device == null)
            {
                // The new row starts with IsApproved false, which GetDeviceStatus then reports as
                // Waiting.
                count = await penChartDeviceDao.InsertAsync(new DaoModel.PenChartDevice
                {
                    Id = request.DeviceId,
                    UserId = request.UserId,
                    DeviceManufacturer = request.DeviceManufacturer,
                    DeviceName = request.DeviceName,
                    IsApproved = false
                });
            }
            else
            {
                // A waiting device's owner and description are overwritten by the new request, and
                // its modification time and user are stamped.
                device.UserId = request.UserId;
                device.DeviceManufacturer = request.DeviceManufacturer;
                device.DeviceName = request.DeviceName;
                device.ModifiedDateTime = DateTime.Now;
                device.ModifiedUserId = request.UserId;
                count = await penChartDeviceDao.UpdateAsync(device);
            }
            // Both branches yield an affected-row count, and zero or less is treated as a failed
            // save.
            if (count <= 0)
            {
                return Failure(500, "기기 승인 요청을 저장하지 못했습니다.");
            }
            return new CheckupAuthMe { StatusCode = (int) DeviceStatus.RequestCompleted };
        }

        public async Task<object> DeleteDevice(string deviceId)
        {
            if (string.IsNullOrEmpty(deviceId))
            {
                // Rejects the call before DeleteAsync, so an empty ID never reaches the DAO.
                return Failure(400, "기기 ID가 없습니다.");
            }
            // A false from DeleteAsync is reported as 404, an unregistered device.
            if (!await penChartDeviceDao.DeleteAsync(deviceId))
            {
                return Failure(404, $"등록되지 않은 기기입니다. [DEVICE_ID: {deviceId}]");
            }
            return true;
        }

        /// <summary>
        /// None for an unknown device, Approved for an approved one, Waiting while its request
        /// waits for the operator.
        /// </summary>
        public async Task<object> GetDeviceStatus(string deviceId)
        {
            // A null or empty ID skips the lookup and falls through to None.
            var device = string.IsNullOrEmpty(deviceId) ? null : await penChartDeviceDao.GetPenChartDeviceAsync(deviceId);
            // Example: no row gives None, a row with IsApproved true gives Approved, and a row
            // with IsApproved false gives Waiting.
            var status = device == null ? DeviceStatus.None
                : device.IsApproved ? DeviceStatus.Approved
                : DeviceStatus.Waiting;
            return new CheckupAuthMe { StatusCode = (int) status };
        }

        #endregion

        #region Patient

        public async Task<object> GetCheckupPatientInfo(int checkupId)
        {
            // The checkup is looked up first, and its PatientNumber then leads to the patient;
            // each missing record gives its own 404.
            var checkup = await checkupDao.GetCheckupAsync(checkupId);
            if (checkup == null)
            {
                return Failure(404, $"검진 정보가 없습니다. [CHECKUP_ID: {checkupId}]");
            }
            // A checkup whose patient row is gone is reported as a 404 rather than answered with
            // empty patient fields.
            var patient = await patientDao.GetPatientAsync(checkup.PatientNumber);
            if (patient == null)
            {
                return Failure(404, $"환자 정보가 없습니다. [CNO: {checkup.PatientNumber}]");
            }
            return ToResponse(checkup, patient);
        }

        /// <summary>
        /// The patient with this registration number and this year's checkup (the latest, when
        /// there are several).
        /// </summary>
        public async Task<object> GetCheckupPatientInfo(CheckupPatientRequest request)
        {
            // GetPatients is synchronous and may return several patients for one registration
            // number; they are tried in list order.
            var patients = patientDao.GetPatients(request.RegistrationNumber).ToList();
            if (patients.Count == 0)
            {
                return Failure(404, "환자 정보가 없습니다.");
            }
            // Only the current calendar year is searched, and the first patient with a checkup in
            // that year wins.
            foreach (var patient in patients)
            {
                var checkup = await checkupDao.GetCheckupAsync(DateTime.Today.Year, patient.Cno);
                if (checkup != null)
                {
                    return ToResponse(checkup, patient);
                }
            }
            // Reached when patients matched but none has a checkup this year, so the message names
            // the year.
            return Failure(404, $"{DateTime.Today.Year}년 검진 정보가 없습니다.");
        }

        public async Task<object> SaveCheckupPatientInfo(CheckupPatientPut request)
        {
            // Only the status, notice reception type and address fields are copied from the
            // request; the checkup's other fields keep their stored values.
            var checkup = await checkupDao.GetCheckupAsync(request.CheckupId);
            if (checkup == null)
            {
                return Failure(404, $"검진 정보가 없습니다. [CHECKUP_ID: {request.CheckupId}]");
            }
            checkup.CheckupStatusCodeID = request.CheckupStatusCode;
            checkup.NoticeReceptionTypeCodeID = request.NoticeReceptionTypeCode;
            checkup.PostNumber = request.PostNumber;
            checkup.Address = request.Address;
            checkup.AddressJson = request.AddressJson;
            // A count of zero or less from the update is reported as a failed save.
            if (await checkupDao.UpdateCheckupStatusReceptionAddress(checkup) <= 0)
            {
                return Failure(500, "검진 정보를 저장하지 못했습니다.");
            }
            return true;
        }

        /// <summary>
        /// patient may be null, as GetCheckups passes for a checkup without a matched patient. The
        /// name, gender and phone are then null, and Birthday takes its type's default value.
        /// </summary>
        private static CheckupPatientResponse ToResponse(DaoCheckup.Checkup checkup, DaoModel.Patient patient)
        {
            return new CheckupPatientResponse
            {
                CheckupId = checkup.ID,
                CheckupCategoryTypeCode = checkup.CheckupCategoryTypeCodeID,
                CheckupDate = checkup.CheckupDate,
                CheckupYear = checkup.EncounterYear,
                CheckupStatusCode = checkup.CheckupStatusCodeID,
                NoticeReceptionTypeCode = checkup.NoticeReceptionTypeCodeID,
                PostNumber = checkup.PostNumber,
                Address = checkup.Address,
                AddressJson = checkup.AddressJson,
                PatientNumber = checkup.PatientNumber,
                PatientName = patient?.Name,
                Gender = patient?.Gender,
                Birthday = patient?.Birthday ?? default,
                Tel = patient?.Tel
            };
        }

        #endregion

        #region Questionnaires

        public async Task<object> GetQuestionnaires(int checkupId)
        {
            // Makes no existence check on the checkup, unlike the single lookup below, which
            // answers 404 for a missing row.
            return (await checkupQuestionnaireDao.GetCheckupQuestionnairesAsync(checkupId)).Select(ToModel).ToList();
        }

        public async Task<object> GetQuestionnaire(int checkupId, int type)
        {
            // type is the integer value of QuestionnaireType, as stored in the row.
            var questionnaire = await checkupQuestionnaireDao.GetCheckupQuestionnaireAsync(checkupId, type);
            if (questionnaire == null)
            {
                return Failure(404, $"문진 정보가 없습니다. [CHECKUP_ID: {checkupId}, TYPE: {type}]");
            }
            return ToModel(questionnaire);
        }

        /// <summary>
        /// Inserts the checkup's questionnaire of this type, or updates its answers and completion
        /// when it has one; answers the stored questionnaire.
        /// </summary>
        public async Task<object> SaveQuestionnaire(CheckupQuestionnaire entity)
        {
            // The checkup must exist and carry the entity's patient number, otherwise the call
            // answers 404 or 400. This keeps a questionnaire from being filed under another
            // patient's checkup.
            var checkup = await checkupDao.GetCheckupAsync(entity.CheckupID);
            if (checkup == null)
            {
                return Failure(404, $"검진 정보가 없습니다. [CHECKUP_ID: {entity.CheckupID}]");
            }
            if (checkup.PatientNumber != entity.PatientNumber)
            {
                return Failure(400, $"검진의 환자번호와 다릅니다. [CNO: {entity.PatientNumber}]");
            }

            // Rows store the type as an int; ToModel casts it back to the enum.
            var type = (int) entity.QuestionnaireType;
            // An existing questionnaire of this checkup and type is updated in place rather than
            // duplicated.
            var stored = await checkupQuestionnaireDao.GetCheckupQuestionnaireAsync(entity.CheckupID, type);
            bool saved;
            if (stored == null)
            {
                saved = await checkupQuestionnaireDao.InsertAsync(new DaoCheckup.CheckupQuestionnaire
                {
                    PatientNumber = entity.PatientNumber,
                    CheckupID = entity.CheckupID,
                    CheckupYear = entity.CheckupYear,
                    CheckupDate = entity.CheckupDate,
                    IsCompleted = entity.IsCompleted,
                    QuestionnaireType = type,
                    Questionnaire = entity.Questionnaire
                });
            }
            else
            {
                // An update changes only completion and answers; patient, year and date keep their
                // stored values even when the request differs.
                stored.IsCompleted = entity.IsCompleted;
                stored.Questionnaire = entity.Questionnaire;
                saved = await checkupQuestionnaireDao.UpdateAsync(stored);
            }
            if (!saved)
            {
                return Failure(500, "문진 정보를 저장하지 못했습니다.");
            }
            // The row is read back so the answer carries its database ID, which InsertAsync's bool
            // does not give.
            return ToModel(await checkupQuestionnaireDao.GetCheckupQuestionnaireAsync(entity.CheckupID, type));
        }

        public async Task<object> DeleteQuestionnaires(int checkupId)
        {
            // Only a negative count is a failure, so clearing a checkup that has no questionnaires
            // still answers true.
            if (await checkupQuestionnaireDao.DeleteAllAsync(checkupId) < 0)
            {
                return Failure(500, "문진 정보를 삭제하지 못했습니다.");
            }
            return true;
        }

        public async Task<object> DeleteQuestionnaire(int id)
        {
            // Unlike DeleteQuestionnaires, a count of zero here means no such row and answers 404,
            // while a negative count answers 500.
            var count = await checkupQuestionnaireDao.DeleteAsync(id);
            if (count < 0)
            {
                return Failure(500, "문진 정보를 삭제하지 못했습니다.");
            }
            if (count == 0)
            {
                return Failure(404, $"문진 정보가 없습니다. [ID: {id}]");
            }
            return true;
        }

        /// <summary>
        /// The stored int is cast to QuestionnaireType without checking that the value is defined,
        /// so an unknown value passes through as a bare number.
        /// </summary>
        private static CheckupQuestionnaire ToModel(DaoCheckup.CheckupQuestionnaire row)
        {
            return new CheckupQuestionnaire
            {
                ID = row.ID,
                PatientNumber = row.PatientNumber,
                CheckupID = row.CheckupID,
                CheckupYear = row.CheckupYear,
                CheckupDate = row.CheckupDate,
                IsCompleted = row.IsCompleted,
                QuestionnaireType = (QuestionnaireType) row.QuestionnaireType,
                Questionnaire = row.Questionnaire
            };
        }

        #endregion

        #region Setting

        /// <summary>
        /// Checks the PIN of the body (the PIN as text, or {"PinNumber": "..."}) against the user's,
        /// which is the default PIN while none is stored.
        /// </summary>
        public async Task<object> CheckPinNumber(string requestBody, string userId)
        {
            // Normalizes the body to the PIN text, so a missing PIN, a blank body and malformed
            // JSON all end in the same 400.
            var pinNumber = PinNumberOf(requestBody);
            if (string.IsNullOrEmpty(pinNumber))
            {
                return Failure(400, "PIN 번호가 없습니다.");
            }
            // Compared with ordinal string equality against the stored PIN, or against the default
            // when none is stored.
            if (pinNumber != await GetPinNumber(userId))
            {
                return Failure(400, "PIN 번호가 일치하지 않습니다.");
            }
            return true;
        }

        public async Task<object> SavePinNumber(PinNumberRequest request, string userId)
        {
            // A null request is caught by the null-conditional and answers 400.
            if (string.IsNullOrEmpty(request?.PinNumber))
            {
                return Failure(400, "PIN 번호가 없습니다.");
            }
            // The first save inserts the setting; later saves overwrite its value.
            await SaveUserSetting(userId, Constants.UserSetting.PinNumber, request.PinNumber);
            return true;
        }

        /// <summary>
        /// Removes the user's PIN, which then is the default again, once the user's password is
        /// checked.
        /// </summary>
        public async Task<object> DeletePinNumber(LoginCheckup request)
        {
            if (string.IsNullOrEmpty(request?.UserId) || string.IsNullOrEmpty(request.UserPassword))
            {
                return Failure(400, "사용자 정보가 없습니다.");
            }
            // Any result other than Success answers 401 with that result's name.
            var result = loginWorkflow.Login(request.UserId, request.UserPassword);
            if (result != LoginResultTypes.Success)
            {
                // Each failing LoginResultTypes value needs an entry in
                // TypeValue.LoginResultTypeNames for this message.
                return Failure(401, TypeValue.LoginResultTypeNames[result]);
            }
            // Deleting the setting row is enough, because GetPinNumber falls back to the default
            // when none is stored. Delete takes the user ID first, the reverse of GetUserSetting's
            // order.
            await userSettingDao.Delete(request.UserId, Constants.UserSetting.PinNumber);
            return true;
        }

        /// <summary>
        /// The user's stored options; none stored answers empty options.
        /// </summary>
        public async Task<object> GetOption(string userId)
        {
            // GetUserSetting takes the key first and the user ID second.
            var setting = await userSettingDao.GetUserSetting(Constants.UserSetting.SettingOption, userId);
            if (string.IsNullOrEmpty(setting?.Value))
            {
                return new SettingOption();
            }
            // A stored JSON null deserializes to null and is replaced by empty options. Malformed
            // JSON is not caught here and throws from JsonConvert.
            return JsonConvert.DeserializeObject<SettingOption>(setting.Value) ?? new SettingOption();
        }

        public async Task<object> SaveOption(string userId, SettingOption option)
        {
            if (option == null)
            {
                return Failure(400, "설정 정보가 없습니다.");
            }
            // The options are stored as one JSON string, and the same object is echoed back as the
            // answer.
            await SaveUserSetting(userId, Constants.UserSetting.SettingOption, JsonConvert.SerializeObject(option));
            return option;
        }

        private async Task<string> GetPinNumber(string userId)
        {
            var setting = await userSettingDao.GetUserSetting(Constants.UserSetting.PinNumber, userId);
            // An empty stored value counts as no PIN, so the default applies.
            return string.IsNullOrEmpty(setting?.Value) ? Constants.UserSetting.DefaultPinNumber : setting.Value;
        }

        private static string PinNumberOf(string requestBody)
        {
            // Example: the body "1234" with surrounding spaces and quotes trims to 1234.
            var text = requestBody?.Trim();
            if (string.IsNullOrEmpty(text)) return null;
            // Text not starting with { is taken as the PIN itself, after any quotes and inner
            // spaces are stripped.
            if (!text.StartsWith("{")) return text.Trim('"').Trim();
            try
            {
                // Malformed JSON yields null, which CheckPinNumber reports as a missing PIN.
                return JsonConvert.DeserializeObject<PinNumberRequest>(text)?.PinNumber;
            }
            catch (JsonException)
            {
                return null;
            }
        }

        /// <summary>
        /// Upsert keyed by (key, userId): the first save inserts a row, and later saves update the
        /// Value of the row found.
        /// </summary>
        private async Task SaveUserSetting(string userId, string key, string value)
        {
            var setting = await userSettingDao.GetUserSetting(key, userId);
            if (setting == null)
            {
                await userSettingDao.Insert(new DaoModel.UserSetting { UserID = userId, Key = key, Value = value });
            }
            else
            {
                setting.Value = value;
                await userSettingDao.Update(setting);
            }
        }

        #endregion

        #region Checkup

        /// <summary>
        /// The checkups from one date to another (both included), with their patients.
        /// </summary>
        public async Task<object> GetCheckups(DateTime from, DateTime to)
        {
            // Materialized once, because the list is walked twice: once for patient numbers and
            // once for the response.
            var checkups = (await checkupDao.GetCheckupList(from, to)).ToList();
            // Null and empty numbers are dropped and duplicates merged, so the batch asks for each
            // patient once.
            var patientNumbers = checkups.Select(c => c.PatientNumber).Where(n => !string.IsNullOrEmpty(n)).Distinct().ToArray();
            // With no numbers the DAO is not called at all. Otherwise patients are grouped by Cno
            // and the first of each group kept, so a repeated Cno cannot make ToDictionary throw.
            var patients = patientNumbers.Length == 0
                ? new Dictionary<string, DaoModel.Patient>()
                : (await patientDao.GetPatientsAsync(patientNumbers)).GroupBy(p => p.Cno).ToDictionary(g => g.Key, g => g.First());
            // Sorted by date, then ID, for a stable order. A checkup whose patient was not found
            // still appears, with null patient fields.
            return checkups
                .OrderBy(c => c.CheckupDate).ThenBy(c => c.ID)
                .Select(c => ToResponse(c, c.PatientNumber != null && patients.TryGetValue(c.PatientNumber, out var patient) ? patient : null))
                .ToList();
        }

        #endregion

        #region Consent

        /// <summary>
        /// The consent templates not deleted, in their order.
        /// </summary>
        public async Task<object> GetCheckupConsentSamples()
        {
            // All rows are loaded and deleted templates filtered out in memory; a tie in
            // OrderNumber falls back to ID.
            return (await checkupConsentSampleDao.GetAllAsync())
                .Where(s => !s.IsDeleted)
                .OrderBy(s => s.OrderNumber).ThenBy(s => s.ID)
                .Select(s => new CheckupConsentSampleResponse
                {
                    ID = s.ID,
                    Title = s.Title,
                    FilePath = EncryptedPath(s.UBRSPathName),
                    Width = s.Width,
                    Height = s.Height,
                    ActivatedCheckup = ActivatedCheckupOf(s.ActivatedCheckup),
                    Annotations = s.Annotations,
                    OrderNumber = s.OrderNumber
                })
                .ToList();
        }

        /// <summary>
        /// Writes the checkups a template is activated for (kept as JSON in its row).
        /// </summary>
        public async Task<object> UpdateActivatedConsentSamples(ActivatedConsentSamplePut request)
        {
            // The ID must be positive and the flags present; any miss answers 400 before the
            // database is touched.
            if (request == null || request.Id <= 0 || request.ActivatedCheckup == null)
            {
                return Failure(400, "동의서 양식 정보가 없습니다.");
            }
            // The existence check is synchronous, unlike the update that follows.
            if (checkupConsentSampleDao.GetCheckupConsentSample(request.Id) == null)
            {
                return Failure(404, $"동의서 양식이 없습니다. [ID: {request.Id}]");
            }
            // The whole flag object is serialized and replaces the stored JSON, which
            // ActivatedCheckupOf later reads back.
            if (await checkupConsentSampleDao.UpdateActivatedCheckup(request.Id, JsonConvert.SerializeObject(request.ActivatedCheckup)) <= 0)
            {
                return Failure(500, "동의서 양식을 저장하지 못했습니다.");
            }
            return true;
        }

        public async Task<object> GetCheckupConsent(int checkupId, int consentSampleId)
        {
            // At most one row per checkup and template is read, and none answers 404.
            var consent = await checkupConsentDao.GetCheckupConsent(checkupId, consentSampleId);
            if (consent == null)
            {
                return Failure(404, $"동의서가 없습니다. [CHECKUP_ID: {checkupId}, SAMPLE_ID: {consentSampleId}]");
            }
            return ToResponse(consent);
        }

        /// <summary>
        /// Removes the consent's row, then its file from the store.
        /// </summary>
        public async Task<object> DeleteCheckupConsent(int checkupId, int consentSampleId)
        {
            // The row is read first so that its file path is still known after the row is gone.
            var consent = await checkupConsentDao.GetCheckupConsent(checkupId, consentSampleId);
            if (consent == null)
            {
                return Failure(404, $"동의서가 없습니다. [CHECKUP_ID: {checkupId}, SAMPLE_ID: {consentSampleId}]");
            }
            // The row must be deleted before the file is touched; if the delete fails, both the
            // row and the file stay in place.
            if (await checkupConsentDao.Delete(checkupId, consentSampleId) <= 0)
            {
                return Failure(500, "동의서를 삭제하지 못했습니다.");
            }
            // Only a row with a path has a file to remove.
            if (!string.IsNullOrEmpty(consent.UBRSPathName))
            {
                UBRSUtil.DeleteFile(Constants.UBRS.ServiceCodeCheckup, consent.UBRSPathName);
            }
            return true;
        }

        /// <summary>
        /// Stores the signed consent, the first file of the multipart/form-data body, in the file
        /// store as Consent/{checkup year}/{checkupId}_{consentSampleId}{file extension}, and
        /// inserts the checkup's consent row of this template or points the existing one at it.
        /// </summary>
        public async Task<object> SaveConsent(Stream body, int checkupId, int consentSampleId)
        {
            // The checkup supplies the year used in the path and the patient number for a new row.
            var checkup = await checkupDao.GetCheckupAsync(checkupId);
            if (checkup == null)
            {
                return Failure(404, $"검진 정보가 없습니다. [CHECKUP_ID: {checkupId}]");
            }
            // The template supplies the title copied into a new row.
            var sample = checkupConsentSampleDao.GetCheckupConsentSample(consentSampleId);
            if (sample == null)
            {
                return Failure(404, $"동의서 양식이 없습니다. [ID: {consentSampleId}]");
            }

            // Only the first file part is used; any other parts of the form are ignored.
            var file = MultipartFormData.Parse(body)?.Files.FirstOrDefault();
            if (file?.Data == null || file.Data.Length == 0)
            {
                return Failure(400, "동의서 파일이 없습니다.");
            }

            // The extension comes from the uploaded file name, so a name without one gives a path
            // with no extension.
            var extension = Path.GetExtension(file.FileName);
            // Example: checkupId 12, consentSampleId 3 and a .png upload give
            // {Constants.Uris.Consent}/{year}/12_3.png.
            var remotePath = $"{Constants.Uris.Consent}/{checkup.EncounterYear}/{checkupId}_{consentSampleId}{extension}";
            // A fresh GUID name keeps concurrent uploads from sharing a temp file; PutFile reads
            // from this local path.
            var localPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + extension);
            int code;
            try
            {
                // The bytes must be on disk before PutFile, which takes a local path rather than
                // data.
                File.WriteAllBytes(localPath, file.Data);
                code = UBRSUtil.PutFile(Constants.UBRS.ServiceCodeCheckup, localPath, remotePath);
            }
            finally
            {
                // Runs whether the write or the upload succeeds or throws, so no temp file is left
                // behind.
                File.Delete(localPath);
            }
            // A failed upload stops before any row is written and answers the store's message for
            // its code.
            if (code != UBRSUtil.SuccessCode)
            {
                return Failure(500, UBRSUtil.GetErrorMsg(code));
            }

            // Decides between insert and update for this checkup and template pair.
            var consent = await checkupConsentDao.GetCheckupConsent(checkupId, consentSampleId);
            int count;
            if (consent == null)
            {
                // The patient's name is copied into the new row; a missing patient leaves it null
                // rather than failing the save.
                var patient = await patientDao.GetPatientAsync(checkup.PatientNumber);
                count = await checkupConsentDao.Insert(new DaoCheckup.CheckupConsent
                {
                    CheckupId = checkupId,
                    PatientNumber = checkup.PatientNumber,
                    PatientName = patient?.Name,
                    CheckupConsentSampleId = consentSampleId,
                    ConsentTitle = sample.Title,
                    UBRSPathName = remotePath
                });
            }
            else
            {
                // When the stored path differs from the new one, for example an earlier .jpg
                // replaced by a .png, the old file is removed.
                if (!string.IsNullOrEmpty(consent.UBRSPathName) && consent.UBRSPathName != remotePath)
                {
                    UBRSUtil.DeleteFile(Constants.UBRS.ServiceCodeCheckup, consent.UBRSPathName);
                }
                consent.UBRSPathName = remotePath;
                // An update count of zero or less is treated as a failed save, just like an
                // insert.
                count = await checkupConsentDao.Update(consent);
            }
            if (count <= 0)
            {
                return Failure(500, "동의서를 저장하지 못했습니다.");
            }
            // The row is re-read so the response carries its database ID and timestamps.
            return ToResponse(await checkupConsentDao.GetCheckupConsent(checkupId, consentSampleId));
        }

        /// <summary>
        /// The stored path leaves the API only in its encrypted form.
        /// </summary>
        private static CheckupConsentResponse ToResponse(DaoCheckup.CheckupConsent consent)
        {
            return new CheckupConsentResponse
            {
                ID = consent.ID,
                CheckupId = consent.CheckupId,
                PatientNumber = consent.PatientNumber,
                PatientName = consent.PatientName,
                CheckupConsentSampleId = consent.CheckupConsentSampleId,
                ConsentTitle = consent.ConsentTitle,
                FilePath = EncryptedPath(consent.UBRSPathName),
                CreatedDateTime = consent.CreatedDateTime,
                ModifiedDateTime = consent.ModifiedDateTime
            };
        }

        /// <summary>
        /// A file-store path as GET /file/{path} takes it.
        /// </summary>
        private static string EncryptedPath(string path)
        {
            // A null or empty path maps to an empty string instead of being encrypted.
            return string.IsNullOrEmpty(path) ? string.Empty : CryptUtil.EncryptString(path);
        }

        /// <summary>
        /// The flags kept as JSON in a template's row; none (or another form) reads as all false.
        /// </summary>
        private static ActivatedCheckup ActivatedCheckupOf(string value)
        {
            // Only text starting with { is parsed. Anything else, and malformed JSON, gives flags
            // that are all false instead of an error.
            if (string.IsNullOrEmpty(value) || !value.TrimStart().StartsWith("{")) return new ActivatedCheckup();
            try
            {
                return JsonConvert.DeserializeObject<ActivatedCheckup>(value) ?? new ActivatedCheckup();
            }
            catch (JsonException)
            {
                return new ActivatedCheckup();
            }
        }

        #endregion
    }
}
