using System;
using System.IO;
using System.Threading.Tasks;
using Alromex.Framework.Business.Common.Model;
using Alromex.Framework.Business.Common.Model.APIs;
using Alromex.Framework.Business.Common.Workflow.Base;
using Alromex.Framework.Common.Global.Enums;
using Alromex.Framework.Dao.Repository;

namespace Alromex.Framework.Business.Common.Workflow
{
    /// <summary>
    /// The pen-chart API over the DAOs: sign-in and devices, the clinic's resources, reservations,
    /// registration and payments (this file); charts, consent forms and sample documents
    /// (PenChartWorkflow.Documents.cs); memos, history, procedures, images and stickers
    /// (PenChartWorkflow.Records.cs).
    /// </summary>
    public partial class PenChartWorkflow : IPenChartWorkflow
    {
        private readonly IPenChartDeviceDao penChartDeviceDao;
        private readonly IUserInfoDao userInfoDao;
        private readonly IHosInfoDao hosInfoDao;
        private readonly IUserSettingDao userSettingDao;
        private readonly IModuleSettingDao moduleSettingDao;
        private readonly IReservationSpaceDao reservationSpaceDao;
        private readonly IReservationGubunDao reservationGubunDao;
        private readonly IReservationGubunInfoDao reservationGubunInfoDao;
        private readonly ISchedDao schedDao;
        private readonly IRouteDao routeDao;
        private readonly IRouteEtcDao routeEtcDao;
        private readonly IPatientDao patientDao;
        private readonly IPatient1Dao patient1Dao;
        private readonly IPatientStatusDao patientStatusDao;
        private readonly IWaitStatusCodeDao waitStatusCodeDao;
        private readonly IPaymentWaitingDao paymentWaitingDao;
        private readonly IPaymentCompletedDao paymentCompletedDao;
        private readonly IPenChartDocumentDao penChartDocumentDao;
        private readonly IPenChartSampleDocDao penChartSampleDocDao;
        private readonly IPenChartFavoriteSampleDocDao penChartFavoriteSampleDocDao;
        private readonly IPatientConsultMemoDao patientConsultMemoDao;
        private readonly IPatientHistoryDao patientHistoryDao;
        private readonly IRecordingHistoryDao recordingHistoryDao;
        private readonly ICpProcedureDao cpProcedureDao;
        private readonly ICpConsultDao cpConsultDao;
        private readonly IPenChartImageDao penChartImageDao;
        private readonly IPenChartStickerCategoryDao penChartStickerCategoryDao;
        private readonly IPenChartStickerDao penChartStickerDao;

        public PenChartWorkflow(
            IPenChartDeviceDao penChartDeviceDao,
            IUserInfoDao userInfoDao,
            IHosInfoDao hosInfoDao,
            IUserSettingDao userSettingDao,
            IModuleSettingDao moduleSettingDao,
            IReservationSpaceDao reservationSpaceDao,
            IReservationGubunDao reservationGubunDao,
            IReservationGubunInfoDao reservationGubunInfoDao,
            ISchedDao schedDao,
            IRouteDao routeDao,
            IRouteEtcDao routeEtcDao,
            IPatientDao patientDao,
            IPatient1Dao patient1Dao,
            IPatientStatusDao patientStatusDao,
            IWaitStatusCodeDao waitStatusCodeDao,
            IPaymentWaitingDao paymentWaitingDao,
            IPaymentCompletedDao paymentCompletedDao,
            IPenChartDocumentDao penChartDocumentDao,
            IPenChartSampleDocDao penChartSampleDocDao,
            IPenChartFavoriteSampleDocDao penChartFavoriteSampleDocDao,
            IPatientConsultMemoDao patientConsultMemoDao,
            IPatientHistoryDao patientHistoryDao,
            IRecordingHistoryDao recordingHistoryDao,
            ICpProcedureDao cpProcedureDao,
            ICpConsultDao cpConsultDao,
            IPenChartImageDao penChartImageDao,
            IPenChartStickerCategoryDao penChartStickerCategoryDao,
            IPenChartStickerDao penChartStickerDao)
        {
            this.penChartDeviceDao = penChartDeviceDao;
            this.userInfoDao = userInfoDao;
            this.hosInfoDao = hosInfoDao;
            this.userSettingDao = userSettingDao;
            this.moduleSettingDao = moduleSettingDao;
            this.reservationSpaceDao = reservationSpaceDao;
            this.reservationGubunDao = reservationGubunDao;
            this.reservationGubunInfoDao = reservationGubunInfoDao;
            this.schedDao = schedDao;
            this.routeDao = routeDao;
            this.routeEtcDao = routeEtcDao;
            this.patientDao = patientDao;
            this.patient1Dao = patient1Dao;
            this.patientStatusDao = patientStatusDao;
            this.waitStatusCodeDao = waitStatusCodeDao;
            this.paymentWaitingDao = paymentWaitingDao;
            this.paymentCompletedDao = paymentCompletedDao;
            this.penChartDocumentDao = penChartDocumentDao;
            this.penChartSampleDocDao = penChartSampleDocDao;
            this.penChartFavoriteSampleDocDao = penChartFavoriteSampleDocDao;
            this.patientConsultMemoDao = patientConsultMemoDao;
            this.patientHistoryDao = patientHistoryDao;
            this.recordingHistoryDao = recordingHistoryDao;
            this.cpProcedureDao = cpProcedureDao;
            this.cpConsultDao = cpConsultDao;
            this.penChartImageDao = penChartImageDao;
            this.penChartStickerCategoryDao = penChartStickerCategoryDao;
            this.penChartStickerDao = penChartStickerDao;
        }

        /// <summary>
        /// The failure result of every method: errorCode becomes the HTTP status.
        /// </summary>
        private static Error Failure(int errorCode, string message)
        {
            return new Error { error = new ErrorInfo { errorCode = errorCode, message = message } };
        }

        public Task<object> GetDeviceApproval(string deviceId)
        {
            throw new NotImplementedException();
        }

        public Task<object> GetAuthMe(string deviceId, string userId)
        {
            throw new NotImplementedException();
        }

        public Task UpdateDeviceInfo(string deviceId, DeviceInfo info)
        {
            throw new NotImplementedException();
        }

        public Task<object> GetDevice()
        {
            throw new NotImplementedException();
        }

        public Task<object> DeviceCertification(DeviceRequest request, string deviceId, string userId)
        {
            throw new NotImplementedException();
        }

        public Task<object> SetDeviceApproval(string deviceId, string userId)
        {
            throw new NotImplementedException();
        }

        public Task<object> DeleteDevice(string deviceId)
        {
            throw new NotImplementedException();
        }

        public Task<object> GetHospitalResource()
        {
            throw new NotImplementedException();
        }

        public Task<object> GetUserMacro(string userId)
        {
            throw new NotImplementedException();
        }

        public Task<object> GetUsersByOccupation()
        {
            throw new NotImplementedException();
        }

        public Task<object> GetReservationSpaces()
        {
            throw new NotImplementedException();
        }

        public Task<object> GetReservationCategories()
        {
            throw new NotImplementedException();
        }

        public Task<object> GetReservationInfosAsync(DateTime from, DateTime to)
        {
            throw new NotImplementedException();
        }

        public Task<object> GetReservations(string patientId, DateTime reservationDate)
        {
            throw new NotImplementedException();
        }

        public Task<object> UpdateReservation(Reservation reservation)
        {
            throw new NotImplementedException();
        }

        public Task<object> GetRegistrationListAsync(DateTime from, DateTime to)
        {
            throw new NotImplementedException();
        }

        public Task<object> SearchPatient(string searchText)
        {
            throw new NotImplementedException();
        }

        public Task<object> GetWaitStatus()
        {
            throw new NotImplementedException();
        }

        public Task<object> ModifyWaitStatus(int routeYear, int routeId, ReqWaitStatus request)
        {
            throw new NotImplementedException();
        }

        public Task<object> GetPaymentWaitingList(DateTime from, DateTime to)
        {
            throw new NotImplementedException();
        }

        public Task<object> GetPaymentCompletedList(DateTime from, DateTime to)
        {
            throw new NotImplementedException();
        }
    }
}
