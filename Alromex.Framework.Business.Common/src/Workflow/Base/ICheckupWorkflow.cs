/*
 * Declares the checkup API's operations: devices, the checkup's patient, questionnaires, the
 * user's PIN and options, checkups by date, and consents. CheckupWorkflow implements it. Every
 * member but UpdateDeviceInfo yields a Task<object>, so a caller inspects the result's type to
 * tell an answer from an Error.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Alromex.Framework.Business.Common.Model;
using Alromex.Framework.Business.Common.Model.Checkup;

namespace Alromex.Framework.Business.Common.Workflow.Base
{
    /// <summary>
    /// The checkup API (/api/checkup/). Each method answers its result, or an Error whose
    /// errorCode is the HTTP status.
    /// </summary>
    public interface ICheckupWorkflow
    {
        Task<object> GetDeviceApproval(string deviceId);
        /// <summary>
        /// Yields no value, unlike the other members, so a caller gets no answer object to inspect.
        /// </summary>
        Task UpdateDeviceInfo(string deviceId, DeviceInfo info);
        Task<object> DeviceCertification(CheckupDeviceRequest request);
        Task<object> DeleteDevice(string deviceId);
        Task<object> GetDeviceStatus(string deviceId);
        /// <summary>
        /// Looks the checkup up by its ID; the overload below finds it through the request's
        /// registration number instead.
        /// </summary>
        Task<object> GetCheckupPatientInfo(int checkupId);
        Task<object> GetCheckupPatientInfo(CheckupPatientRequest request);
        Task<object> SaveCheckupPatientInfo(CheckupPatientPut request);
        Task<object> GetQuestionnaires(int checkupId);
        Task<object> GetQuestionnaire(int checkupId, int type);
        Task<object> SaveQuestionnaire(CheckupQuestionnaire entity);
        Task<object> DeleteQuestionnaires(int checkupId);
        Task<object> DeleteQuestionnaire(int id);
        /// <summary>
        /// Takes the raw body text rather than a model, because CheckupWorkflow accepts the PIN
        /// either as bare text or as JSON.
        /// </summary>
        Task<object> CheckPinNumber(string requestBody, string userId);
        Task<object> SavePinNumber(PinNumberRequest request, string userId);
        Task<object> DeletePinNumber(LoginCheckup request);
        Task<object> GetOption(string userId);
        Task<object> SaveOption(string userId, SettingOption option);
        Task<object> GetCheckups(DateTime from, DateTime to);
        Task<object> GetCheckupConsentSamples();
        Task<object> UpdateActivatedConsentSamples(ActivatedConsentSamplePut request);
        Task<object> GetCheckupConsent(int checkupId, int consentSampleId);
        Task<object> DeleteCheckupConsent(int checkupId, int consentSampleId);
        /// <summary>
        /// In CheckupWorkflow the stream is read as a multipart/form-data body and only its first
        /// file is used.
        /// </summary>
        Task<object> SaveConsent(Stream body, int checkupId, int consentSampleId);
    }
}
