/*
 * Declares operations over devices, hospital resources and users, reservations, registrations,
 * wait and payment lists, patient documents and memos, sample documents, history and procedures,
 * and pen-chart images and stickers. Members that receive file content take a raw Stream. Range
 * queries take a from/to DateTime pair, and the document list takes offset and limit for paging.
 * Every member but UpdateDeviceInfo yields a Task<object>.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Alromex.Framework.Business.Common.Model;
using Alromex.Framework.Business.Common.Model.APIs;
using Alromex.Framework.Common.Global.Enums;

namespace Alromex.Framework.Business.Common.Workflow.Base
{
    /// <summary>
    /// The pen-chart API (/api/pen-chart/). Each method answers its result, or an Error whose
    /// errorCode is the HTTP status; none answers null.
    /// </summary>
    public interface IPenChartWorkflow
    {
        Task<object> GetDeviceApproval(string deviceId);
        /// <summary>
        /// Takes the user ID as well as the device ID, unlike GetDeviceApproval, which takes only
        /// the device.
        /// </summary>
        Task<object> GetAuthMe(string deviceId, string userId);
        /// <summary>
        /// Yields no value, so a caller has no answer object to inspect.
        /// </summary>
        Task UpdateDeviceInfo(string deviceId, DeviceInfo info);
        Task<object> GetDevice();
        /// <summary>
        /// Takes the device and user IDs as separate arguments beside the request, whereas the
        /// checkup API's DeviceCertification takes a single request.
        /// </summary>
        Task<object> DeviceCertification(DeviceRequest request, string deviceId, string userId);
        Task<object> SetDeviceApproval(string deviceId, string userId);
        Task<object> DeleteDevice(string deviceId);
        Task<object> GetHospitalResource();
        Task<object> GetUserMacro(string userId);
        Task<object> GetUsersByOccupation();
        Task<object> GetReservationSpaces();
        Task<object> GetReservationCategories();
        /// <summary>
        /// Only this member and GetRegistrationListAsync carry the Async suffix, yet every member
        /// returns a Task alike.
        /// </summary>
        Task<object> GetReservationInfosAsync(DateTime from, DateTime to);
        Task<object> GetReservations(string patientId, DateTime reservationDate);
        Task<object> UpdateReservation(Reservation reservation);
        Task<object> GetRegistrationListAsync(DateTime from, DateTime to);
        Task<object> SearchPatient(string searchText);
        Task<object> GetWaitStatus();
        /// <summary>
        /// A wait entry is addressed by the pair routeYear and routeId rather than by a single ID.
        /// </summary>
        Task<object> ModifyWaitStatus(int routeYear, int routeId, ReqWaitStatus request);
        Task<object> GetPaymentWaitingList(DateTime from, DateTime to);
        Task<object> GetPaymentCompletedList(DateTime from, DateTime to);
        /// <summary>
        /// Filters by documentType and pages the result with offset and limit.
        /// </summary>
        Task<object> GetDocumentList(string patientId, DocumentType documentType, int offset, int limit);
        Task<object> GetDocument(string patientId, int documentId);
        Task<object> SetDocumentEditingMode(string userId, string patientId, int documentId, bool editing);
        /// <summary>
        /// Receives content as a Stream together with a testMode flag; DivideDocument takes the
        /// same set of arguments.
        /// </summary>
        Task<object> EditDocument(Stream body, string patientId, int documentId, string userId, bool testMode);
        Task<object> DeleteDocument(int documentId, string userId);
        Task<object> GetDocumentPath(int documentId);
        Task<object> EditDocumentName(int documentId, string userId, string name);
        Task<object> CreateChart(Stream body, string userId, string patientId);
        Task<object> DivideDocument(Stream body, string patientId, int documentId, string userId, bool testMode);
        Task<object> CreateConsent(string userId, string patientId, int sampleDocId);
        Task<object> GetPatientMemos(string patientId);
        Task<object> CreatePatientMemo(RequestMemo memo);
        Task<object> ModifyPatientMemo(RequestMemo memo, int memoId, string userId);
        Task<object> DeletePatientMemo(string patientId, int memoId);
        /// <summary>
        /// id is optional and is null when the caller leaves it out.
        /// </summary>
        Task<object> RegisterSampleDocs(Stream body, string userId, string id = null);
        Task<object> GetSampleDocs(string searchText, string type);
        Task<object> DeleteSampleDocs(string id);
        Task<object> SetPenChartFavoriteSampleDoc(string userId, int sampleDocId);
        Task<object> GetPenChartFavoriteSampleDoc(string userId);
        Task<object> GetPatientHistory(string patientId);
        /// <summary>
        /// Takes the same arguments as GetProcedures, a patient ID and a DateTime named jsDateTime;
        /// the two differ only in name here.
        /// </summary>
        Task<object> GetProcedure(string patientId, DateTime jsDateTime);
        Task<object> GetProcedures(string patientId, DateTime jsDateTime);
        Task<object> UpdateProcedure(CpProcedure procedure);
        Task<object> UpdateConsult(CpConsult consult, string userId);
        /// <summary>
        /// The image members take a patient number, whereas the document and memo members take a
        /// patient ID.
        /// </summary>
        Task<object> GetLatestPenChartImages(string patientNumber);
        Task<object> GetPenChartImages(string patientNumber, int page, string filter);
        Task<object> SavePenChartImage(Stream body, string patientNumber, string userId);
        Task<object> UpdatePenChartImageUsedAt(int imageId);
        Task<object> DeletePenChartImage(int imageId);
        Task<object> GetAllPenChartStickerCategories(string userId);
        Task<object> CreatePenChartStickerCategory(string name, string userId);
        Task<object> ModifyPenChartStickerCategory(StickerCategory category);
        Task<object> DeletePenChartStickerCategory(int categoryId);
        Task<object> GetPenChartStickerLatest(string userId);
        /// <summary>
        /// Takes the category ID as a string, while the other category and sticker members take int
        /// IDs, so callers convert as each signature asks.
        /// </summary>
        Task<object> GetPenChartStickerInCategory(string categoryId);
        Task<object> SavePenChartSticker(Stream body, int categoryId, string userId);
        Task<object> DeletePenChartSticker(int stickerId);
        /// <summary>
        /// Takes the sticker ID as a string, unlike DeletePenChartSticker, which takes an int.
        /// </summary>
        Task<object> UpdatePenChartStickerUsedAt(string stickerId);
    }
}
