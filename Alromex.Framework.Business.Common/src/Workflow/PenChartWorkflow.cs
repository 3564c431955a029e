/*
 * Serves the pen-chart devices' requests by reading and writing through the injected DAOs and
 * mapping DAO rows to the flat PenChart* response models. Device and reservation changes first
 * look the row up: a missing row answers Failure 404, and a write that reports zero rows or false
 * answers Failure 500. After a successful write, most of these methods read the row back so the
 * response shows what was stored. Registration and patient searches collect patient numbers, load
 * the patients in one batch through PatientsByNumber, and join them to the rows by dictionary
 * lookups. Results are mapped and usually sorted in memory after the DAO call, and the public
 * methods return object so a model, a list, a bool or a Failure can share one signature.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Alromex.Framework.Business.Common.Model;
using Alromex.Framework.Business.Common.Model.APIs;
using Alromex.Framework.Business.Common.Service;
using Alromex.Framework.Business.Common.Workflow.Base;
using Alromex.Framework.Common.Global.Enums;
using Alromex.Framework.Dao.Repository;
using Newtonsoft.Json;
using DaoModel = Alromex.Framework.Dao.Model;
using static Alromex.Framework.Business.Common.Model.APIs.Error;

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
        /// <summary>
        /// Every DAO field is readonly and set only by the constructor, so all calls on one
        /// workflow share the same DAO instances; no null check is made here, so a missing DAO
        /// fails only when a method first uses it.
        /// </summary>
        private readonly IPenChartDeviceDao penChartDeviceDao;
        private readonly IUserInfoDao userInfoDao;
        private readonly IReservationSpaceDao reservationSpaceDao;
        private readonly IReservationGubunDao reservationGubunDao;
        private readonly IReservationGubunInfoDao reservationGubunInfoDao;
        private readonly ISchedDao schedDao;
        private readonly IRouteDao routeDao;
        private readonly IRouteEtcDao routeEtcDao;
        private readonly IPatientDao patientDao;
        private readonly IPatient1Dao patient1Dao;
        private readonly IWaitStatusCodeDao waitStatusCodeDao;
        private readonly IPaymentWaitingDao paymentWaitingDao;
        private readonly IPaymentCompletedDao paymentCompletedDao;
        private readonly IPenChartDocumentDao penChartDocumentDao;
        private readonly IPenChartSampleDocDao penChartSampleDocDao;
        private readonly IPenChartFavoriteSampleDocDao penChartFavoriteSampleDocDao;
        private readonly IPatientConsultMemoDao patientConsultMemoDao;
        private readonly IRecordingHistoryDao recordingHistoryDao;
        private readonly ICpProcedureDao cpProcedureDao;
        private readonly ICpConsultDao cpConsultDao;
        private readonly IPenChartImageDao penChartImageDao;
        private readonly IPenChartStickerCategoryDao penChartStickerCategoryDao;
        private readonly IPenChartStickerDao penChartStickerDao;
        private readonly IPcInfoDao pcInfoDao;
        private readonly ISymptomCodeDao symptomCodeDao;
        private readonly IDdocDocRsvDao ddocDocRsvDao;
        private readonly ISysTableDao sysTableDao;

        /// <summary>
        /// Stores each injected DAO as given. Adding a DAO means adding a parameter, a field and an
        /// assignment here.
        /// </summary>
        public PenChartWorkflow(
            IPenChartDeviceDao penChartDeviceDao,
            IUserInfoDao userInfoDao,
            IReservationSpaceDao reservationSpaceDao,
            IReservationGubunDao reservationGubunDao,
            IReservationGubunInfoDao reservationGubunInfoDao,
            ISchedDao schedDao,
            IRouteDao routeDao,
            IRouteEtcDao routeEtcDao,
            IPatientDao patientDao,
            IPatient1Dao patient1Dao,
            IWaitStatusCodeDao waitStatusCodeDao,
            IPaymentWaitingDao paymentWaitingDao,
            IPaymentCompletedDao paymentCompletedDao,
            IPenChartDocumentDao penChartDocumentDao,
            IPenChartSampleDocDao penChartSampleDocDao,
            IPenChartFavoriteSampleDocDao penChartFavoriteSampleDocDao,
            IPatientConsultMemoDao patientConsultMemoDao,
            IRecordingHistoryDao recordingHistoryDao,
            ICpProcedureDao cpProcedureDao,
            ICpConsultDao cpConsultDao,
            IPenChartImageDao penChartImageDao,
            IPenChartStickerCategoryDao penChartStickerCategoryDao,
            IPenChartStickerDao penChartStickerDao,
            IPcInfoDao pcInfoDao,
            ISymptomCodeDao symptomCodeDao,
            IDdocDocRsvDao ddocDocRsvDao,
            ISysTableDao sysTableDao)
        {
            this.penChartDeviceDao = penChartDeviceDao;
            this.userInfoDao = userInfoDao;
            this.reservationSpaceDao = reservationSpaceDao;
            this.reservationGubunDao = reservationGubunDao;
            this.reservationGubunInfoDao = reservationGubunInfoDao;
            this.schedDao = schedDao;
            this.routeDao = routeDao;
            this.routeEtcDao = routeEtcDao;
            this.patientDao = patientDao;
            this.patient1Dao = patient1Dao;
            this.waitStatusCodeDao = waitStatusCodeDao;
            this.paymentWaitingDao = paymentWaitingDao;
            this.paymentCompletedDao = paymentCompletedDao;
            this.penChartDocumentDao = penChartDocumentDao;
            this.penChartSampleDocDao = penChartSampleDocDao;
            this.penChartFavoriteSampleDocDao = penChartFavoriteSampleDocDao;
            this.patientConsultMemoDao = patientConsultMemoDao;
            this.recordingHistoryDao = recordingHistoryDao;
            this.cpProcedureDao = cpProcedureDao;
            this.cpConsultDao = cpConsultDao;
            this.penChartImageDao = penChartImageDao;
            this.penChartStickerCategoryDao = penChartStickerCategoryDao;
            this.penChartStickerDao = penChartStickerDao;
            this.pcInfoDao = pcInfoDao;
            this.symptomCodeDao = symptomCodeDao;
            this.ddocDocRsvDao = ddocDocRsvDao;
            this.sysTableDao = sysTableDao;
        }

        #region [Sign-in and devices]

        /// <summary>
        /// Whether the device is registered and approved (a bool).
        /// </summary>
        public async Task<object> GetDeviceApproval(string deviceId)
        {
            // An unknown device gives false rather than a failure, so the answer does not separate
            // an unregistered device from one still waiting for approval.
            var device = await penChartDeviceDao.GetPenChartDeviceAsync(deviceId);
            return device != null && device.IsApproved;
        }

        /// <summary>
        /// Only the user must exist. An unknown device still gets an answer, with device_status
        /// None and is_approved false, so the client can see that it has to ask for certification.
        /// </summary>
        public async Task<object> GetAuthMe(string deviceId, string userId)
        {
            var user = await userInfoDao.GetAsync(userId);
            if (user == null)
            {
                return Failure(404, $"사용자 정보가 없습니다. [USER_ID: {userId}]");
            }
            // A null device maps to None. A registered device maps to Approved when IsApproved is
            // set, and to Waiting otherwise.
            var device = await penChartDeviceDao.GetPenChartDeviceAsync(deviceId);
            return new PenChartAuthMe
            {
                user_id = user.UserId,
                user_name = user.UName,
                occupation = user.Part,
                device_id = deviceId,
                device_status = device == null ? DeviceStatus.None : device.IsApproved ? DeviceStatus.Approved : DeviceStatus.Waiting,
                is_approved = device != null && device.IsApproved
            };
        }

        /// <summary>
        /// Records what the device signed in with, and when (a device not registered yet has no row
        /// to write to).
        /// </summary>
        public async Task UpdateDeviceInfo(string deviceId, DeviceInfo info)
        {
            // A caller that leaves LastLoginDateTime at DateTime's default gets the server's local
            // time instead, so the stored JSON carries a real login time.
            if (info.LastLoginDateTime == default)
            {
                info.LastLoginDateTime = DateTime.Now;
            }
            // The whole DeviceInfo is stored as one JSON string, so any property added to
            // DeviceInfo is serialized with it.
            await penChartDeviceDao.UpdateDeviceInfo(deviceId, JsonConvert.SerializeObject(info));
        }

        public async Task<object> GetDevice()
        {
            // Sorted on the mapped model's CreatedDateTime, so the oldest device comes first.
            return (await penChartDeviceDao.GetAllPenChartDevicesAsync())
                .Select(PenChartDeviceService.ToModel)
                .OrderBy(d => d.CreatedDateTime)
                .ToList();
        }

        /// <summary>
        /// The device asks to be used by the user: a new device is registered unapproved; a known
        /// one takes the new user and description and keeps its approval.
        /// </summary>
        public async Task<object> DeviceCertification(DeviceRequest request, string deviceId, string userId)
        {
            // Only request and deviceId are checked. userId goes into the row as given.
            if (request == null || string.IsNullOrEmpty(deviceId))
            {
                return Failure(400, "기기 정보가 없습니다.");
            }
            var device = await penChartDeviceDao.GetPenChartDeviceAsync(deviceId);
            int count;
            // A new device is inserted with IsApproved false, so it reports Waiting until
            // SetDeviceApproval runs for it.
            if (device == null)
            {
                count = await penChartDeviceDao.InsertAsync(new DaoModel.PenChartDevice
                {
                    Id = deviceId,
                    UserId = userId,
                    DeviceManufacturer = request.device_manufacturer,
                    DeviceName = request.device_name,
                    IsApproved = false
                });
            }
            else
            {
                // A known device takes the new user and names, but IsApproved and ApprovedDateTime
                // are left untouched. An approved device therefore stays approved under the new
                // user.
                device.UserId = userId;
                device.DeviceManufacturer = request.device_manufacturer;
                device.DeviceName = request.device_name;
                device.ModifiedDateTime = DateTime.Now;
                device.ModifiedUserId = userId;
                count = await penChartDeviceDao.UpdateAsync(device);
            }
            // count is what the insert or update reported. Zero or less means nothing was stored,
            // and the request answers 500.
            if (count <= 0)
            {
                return Failure(500, $"기기 인증 요청을 저장하지 못했습니다. [DEVICE_ID: {deviceId}]");
            }
            // The device is read back after the write, so the response reflects the stored row
            // rather than the object that was sent.
            return PenChartDeviceService.ToModel(await penChartDeviceDao.GetPenChartDeviceAsync(deviceId));
        }

        public async Task<object> SetDeviceApproval(string deviceId, string userId)
        {
            var device = await penChartDeviceDao.GetPenChartDeviceAsync(deviceId);
            if (device == null)
            {
                return Failure(404, $"등록되지 않은 기기입니다. [DEVICE_ID: {deviceId}]");
            }
            // Approval sets the flag and the time together. Approving an already approved device
            // again moves ApprovedDateTime to now.
            device.IsApproved = true;
            device.ApprovedDateTime = DateTime.Now;
            device.ModifiedDateTime = DateTime.Now;
            device.ModifiedUserId = userId;
            if (await penChartDeviceDao.UpdateAsync(device) <= 0)
            {
                return Failure(500, $"기기를 승인하지 못했습니다. [DEVICE_ID: {deviceId}]");
            }
            return PenChartDeviceService.ToModel(await penChartDeviceDao.GetPenChartDeviceAsync(deviceId));
        }

        public async Task<object> DeleteDevice(string deviceId)
        {
            // The existence check comes first, so an unknown id answers 404 and a delete that
            // fails on an existing row answers 500.
            if (await penChartDeviceDao.GetPenChartDeviceAsync(deviceId) == null)
            {
                return Failure(404, $"등록되지 않은 기기입니다. [DEVICE_ID: {deviceId}]");
            }
            if (!await penChartDeviceDao.DeleteAsync(deviceId))
            {
                return Failure(500, $"기기를 삭제하지 못했습니다. [DEVICE_ID: {deviceId}]");
            }
            return true;
        }

        #endregion

        #region [Hospital]

        /// <summary>
        /// The clinic's treatment rooms: the PCs marked for treatment (PCINFO.JINRYO), whose ids are
        /// the rooms that reservations (JINRYOSIL), registrations (DESTID) and payments name.
        /// </summary>
        public async Task<object> GetHospitalResource()
        {
            // A null Jinryo counts as 0, so only PCs with a non-zero flag are listed as rooms. For
            // example, Jinryo 1 is kept, while null and 0 are dropped. The room's doctor comes
            // from Manage1 and Man1Name.
            return (await pcInfoDao.GetAllAsync())
                .Where(pc => (pc.Jinryo ?? 0) != 0)
                .Select(pc => new PenChartRoom
                {
                    id = pc.PcId,
                    subject = pc.Subject,
                    doctor_id = pc.Manage1,
                    doctor_name = pc.Man1Name
                })
                .ToList();
        }

        /// <summary>
        /// The user's own phrases (SYMPTOMCODE rows of the user: code and text).
        /// </summary>
        public async Task<object> GetUserMacro(string userId)
        {
            // All symptom codes are loaded and filtered in memory by an exact match on UserId. The
            // phrases are then ordered by their code string with the default string comparer.
            return (await symptomCodeDao.GetAllAsync())
                .Where(code => code.UserId == userId)
                .Select(code => new PenChartMacro { code = code.UCode, text = code.Symptom, kind = code.SGubun })
                .OrderBy(macro => macro.code)
                .ToList();
        }

        /// <summary>
        /// The active staff (not suspended, not discharged) grouped by occupation (USERINFO.PART).
        /// </summary>
        public async Task<object> GetUsersByOccupation()
        {
            // A user is active when AccessDeny is 0 and DischargeDate is unset or later than
            // today, so a user discharged today is left out. Users without a Part fall into the
            // group with the empty key, which sorts first. is_doctor is true for any non-zero
            // Doctor value.
            return (await userInfoDao.GetAllAsync())
                .Where(user => user.AccessDeny == 0 && (user.DischargeDate == null || user.DischargeDate > DateTime.Today))
                .GroupBy(user => user.Part ?? string.Empty)
                .OrderBy(group => group.Key)
                .Select(group => new PenChartOccupation
                {
                    occupation = group.Key,
                    users = group.OrderBy(user => user.UName)
                        .Select(user => new PenChartUser { user_id = user.UserId, user_name = user.UName, is_doctor = user.Doctor != 0 })
                        .ToList()
                })
                .ToList();
        }

        #endregion

        #region [Reservations]

        public async Task<object> GetReservationSpaces()
        {
            // Spaces come back ordered by Seq, which is also sent as order.
            return (await reservationSpaceDao.GetAllAsync())
                .OrderBy(space => space.Seq)
                .Select(space => new PenChartReservationSpace { id = space.Id, order = space.Seq, name = space.Name })
                .ToList();
        }

        public async Task<object> GetReservationCategories()
        {
            // The categories are materialized once because they are enumerated twice: once for the
            // Rgno list and once for the result.
            var categories = (await reservationGubunDao.GetAllAsync()).ToList();
            // The infos for all categories are fetched in one call. If a category has several info
            // rows, only the first one returned is used.
            var infos = reservationGubunInfoDao.GetReservationGubunInfos(categories.Select(c => c.Rgno).ToArray())
                .GroupBy(info => info.Rgno)
                .ToDictionary(group => group.Key, group => group.First());
            return categories
                .OrderBy(category => category.GridOrder)
                .Select(category =>
                {
                    // A category without an info row leaves info null, so its color and minutes
                    // come out null instead of failing.
                    infos.TryGetValue(category.Rgno, out var info);
                    return new PenChartReservationCategory
                    {
                        id = category.Rgno,
                        order = category.GridOrder,
                        name = category.ResGubun,
                        message = category.Msg,
                        color = info?.Color,
                        minutes = info?.Minutes
                    };
                })
                .ToList();
        }

        /// <summary>
        /// The reservations of the days from..to.
        /// </summary>
        public async Task<object> GetReservationInfosAsync(DateTime from, DateTime to)
        {
            // Each Sched row becomes a PenChartReservation, and the list is sorted here by the
            // combined date and time.
            return (await schedDao.GetAllAsync(from, to))
                .Select(ToReservation)
                .OrderBy(reservation => reservation.reservation_time)
                .ToList();
        }

        /// <summary>
        /// Same mapping and sort as GetReservationInfosAsync, limited to one patient on one day.
        /// </summary>
        public async Task<object> GetReservations(string patientId, DateTime reservationDate)
        {
            return (await schedDao.GetAllAsync(patientId, reservationDate))
                .Select(ToReservation)
                .OrderBy(reservation => reservation.reservation_time)
                .ToList();
        }

        /// <summary>
        /// Changes the memo, room, space and category of a reservation, and the room and memo of the
        /// online reservation booked into it, if any.
        /// </summary>
        public async Task<object> UpdateReservation(Reservation reservation)
        {
            // A null field in the request keeps the stored value, so a client sends only what it
            // changes. An empty string is not null, so it does replace the field.
            var sched = schedDao.Get(reservation.reservation_id);
            if (sched == null)
            {
                return Failure(404, $"예약 정보가 없습니다. [RESERVATION_ID: {reservation.reservation_id}]");
            }
            sched.SMemo = reservation.memo ?? sched.SMemo;
            sched.Jinryosil = reservation.room ?? sched.Jinryosil;
            sched.RsvSpace = reservation.space_id ?? sched.RsvSpace;
            sched.Gubun = reservation.category_id ?? sched.Gubun;
            // The Sched row is saved before the online reservation is touched, so a failed save
            // leaves both unchanged.
            if (!await schedDao.UpdateAsync(sched))
            {
                return Failure(500, $"예약 정보를 저장하지 못했습니다. [RESERVATION_ID: {reservation.reservation_id}]");
            }
            // The online reservation gets the merged values from sched, not the raw request, so
            // fields the request left null are written back as they were. Its result does not
            // change the response.
            await ddocDocRsvDao.UpdateDdocdocAsync(sched.Sno, sched.Jinryosil, sched.SMemo);
            // The reservation is read back by Sno, so the response shows the stored row.
            return ToReservation(schedDao.Get(sched.Sno));
        }

        /// <summary>
        /// reservation_time drops SDate's time of day and adds STime. For example, a day at
        /// midnight plus an STime of 14:30 gives 14:30 on that day.
        /// </summary>
        private static PenChartReservation ToReservation(DaoModel.Sched sched)
        {
            return new PenChartReservation
            {
                reservation_id = sched.Sno,
                reservation_time = sched.SDate.Date + sched.STime,
                duration = sched.DurationTime,
                patient_id = sched.Cno,
                patient_name = sched.Patient,
                rrn = sched.Pregi,
                phone = sched.STel,
                room = sched.Jinryosil,
                space_id = sched.RsvSpace,
                category_id = sched.Gubun,
                kind = sched.RsvKind,
                memo = sched.SMemo,
                is_checked = sched.SCheck,
                user_id = sched.UserId,
                user_name = sched.UserName,
                consultant = sched.Consultant,
                cancel_reason = sched.CancelReason
            };
        }

        #endregion

        #region [Registration]

        /// <summary>
        /// The outpatient visits registered on the days from..to (read from each year's route
        /// table): their routes to a treatment room, with the patient.
        /// </summary>
        public async Task<object> GetRegistrationListAsync(DateTime from, DateTime to)
        {
            // Only routes of 환자구분.외래 in the range whose ProgId equals 프로그램구분.진료실 (compared as a
            // byte) are kept.
            var routes = (await routeDao.GetRoutesAsync(환자구분.외래, from, to))
                .Where(route => route.ProgId == (byte) 프로그램구분.진료실)
                .ToList();
            // The RouteEtc rows are fetched per year: routes are grouped by Year, and each year's
            // route ids go in one call. The key pairs Year with RouteId so that routes of
            // different years with the same id stay apart, and the first row wins on duplicates.
            var userWaits = routes
                .GroupBy(route => route.Year)
                .SelectMany(year => routeEtcDao.GetRouteEtcsByYear(환자구분.외래, year.Key, year.Select(route => route.RouteId).ToArray()))
                .GroupBy(etc => (etc.Year, etc.RouteId))
                .ToDictionary(group => group.Key, group => group.First().UserWait);
            // All patients of the listed routes are loaded in one batch instead of one query per
            // route.
            var patients = await PatientsByNumber(routes.Select(route => route.Cno));

            return routes
                .OrderBy(route => route.JsDate).ThenBy(route => route.JsTime)
                .Select(route =>
                {
                    // A null Cno is looked up as the empty string, because a dictionary key cannot
                    // be null. PatientsByNumber drops empty numbers, so such a route simply gets
                    // no patient.
                    patients.TryGetValue(route.Cno ?? string.Empty, out var patient);
                    // A route without a RouteEtc row leaves userWait at its type's default.
                    userWaits.TryGetValue((route.Year, route.RouteId), out var userWait);
                    // The route's own values win: the patient row fills name, rrn and gender only
                    // where the route's value is null. Birthday, phone and address come only from
                    // the patient.
                    return new PenChartRegistration
                    {
                        route_year = route.Year,
                        route_id = route.RouteId,
                        visit_id = route.Wno,
                        registered_at = route.JsDate.Date + route.JsTime,
                        patient_id = route.Cno,
                        patient_name = route.Patient ?? patient?.Name,
                        rrn = route.Pregi ?? patient?.Pregi,
                        age = route.Age,
                        gender = route.Gender ?? patient?.Gender,
                        birthday = DateOrNull(patient?.Birthday),
                        phone = patient?.Tel,
                        address = patient?.Address,
                        room = route.DestId,
                        user_id = route.UserId,
                        dept = route.Udept,
                        state = route.DestStat,
                        wait_status_id = route.WaitStatus,
                        user_wait = userWait,
                        memo = route.Descript
                    };
                })
                .ToList();
        }

        /// <summary>
        /// Patients whose number is the text or whose name or phone holds it.
        /// </summary>
        public async Task<object> SearchPatient(string searchText)
        {
            // Blank or whitespace text returns an empty list without querying the database.
            if (string.IsNullOrWhiteSpace(searchText))
            {
                return new List<PenChartPatient>();
            }
            // Numbers matched in both patient tables are concatenated. PatientsByNumber removes
            // duplicates, so a patient found in both tables appears once. A number without a row
            // in the patient table drops out.
            var numbers = (await patientDao.GetSearchPatientCnosAsync(searchText))
                .Concat(await patient1Dao.GetSearchPatient1CnosAsync(searchText));
            var patients = await PatientsByNumber(numbers);
            // The second phone comes from the first PATIENT1 row for each number; a patient
            // without one gets a null phone2.
            var phones2 = (await patient1Dao.GetPatient1sAsync(patients.Keys.ToArray()))
                .GroupBy(patient1 => patient1.Cno)
                .ToDictionary(group => group.Key, group => group.First().Tel2);

            // Sorted by name, then by patient number, so patients with the same name keep a fixed
            // order.
            return patients.Values
                .OrderBy(patient => patient.Name).ThenBy(patient => patient.Cno)
                .Select(patient => new PenChartPatient
                {
                    patient_id = patient.Cno,
                    patient_name = patient.Name,
                    rrn = patient.Pregi,
                    gender = patient.Gender,
                    birthday = DateOrNull(patient.Birthday),
                    phone = patient.Tel,
                    phone2 = phones2.TryGetValue(patient.Cno, out var phone2) ? phone2 : null,
                    address = patient.Address,
                    last_visit = DateOrNull(patient.LastVisit)
                })
                .ToList();
        }

        public async Task<object> GetWaitStatus()
        {
            // Returned in DAO order; ViewIdx is passed as order so the client can sort.
            return (await waitStatusCodeDao.GetAllAsync())
                .Select(code => new PenChartWaitStatus { id = code.Id, order = code.ViewIdx, name = code.Name, prog_id = code.ProgId })
                .ToList();
        }

        /// <summary>
        /// Sets the wait status of a registration's route (ROUTEO{routeYear}).
        /// </summary>
        public async Task<object> ModifyWaitStatus(int routeYear, int routeId, ReqWaitStatus request)
        {
            // A null request is refused before any lookup, so no route is read or written.
            if (request == null)
            {
                return Failure(400, "대기 상태가 없습니다.");
            }
            var route = await routeDao.GetRouteAsync(환자구분.외래, routeYear, routeId);
            if (route == null)
            {
                return Failure(404, $"접수 정보가 없습니다. [ROUTE: {routeYear}/{routeId}]");
            }
            // Only WaitStatus is changed on the loaded route. The response echoes the value set on
            // the route instead of reading it back.
            route.WaitStatus = request.wait_status_id;
            if (await routeDao.UpdateRouteAsync(환자구분.외래, route) <= 0)
            {
                return Failure(500, $"대기 상태를 저장하지 못했습니다. [ROUTE: {routeYear}/{routeId}]");
            }
            return new PenChartRouteWaitStatus { route_year = routeYear, route_id = routeId, wait_status_id = route.WaitStatus };
        }

        /// <summary>
        /// Drops null, empty and repeated numbers before the query, and skips the query when none
        /// are left. For example, ["A1", null, "A1", ""] queries only ["A1"]. If the DAO returns
        /// two rows with one Cno, the first row wins.
        /// </summary>
        private async Task<Dictionary<string, DaoModel.Patient>> PatientsByNumber(IEnumerable<string> numbers)
        {
            var distinct = numbers.Where(number => !string.IsNullOrEmpty(number)).Distinct().ToArray();
            if (distinct.Length == 0)
            {
                return new Dictionary<string, DaoModel.Patient>();
            }
            return (await patientDao.GetPatientsAsync(distinct))
                .GroupBy(patient => patient.Cno)
                .ToDictionary(group => group.Key, group => group.First());
        }

        /// <summary>
        /// DateTime.MinValue is treated like null, so an unset date column comes out as null
        /// instead of the minimum date.
        /// </summary>
        private static DateTime? DateOrNull(DateTime? date)
        {
            return date == null || date.Value == DateTime.MinValue ? null : date;
        }

        #endregion

        #region [Payments]

        /// <summary>
        /// The visits of the days from (inclusive) to (exclusive) waiting at the payment desk.
        /// </summary>
        public async Task<object> GetPaymentWaitingList(DateTime from, DateTime to)
        {
            // Bills are mapped in the order the DAO returns them. Amounts and counts pass through
            // unconverted, and only the birthday goes through DateOrNull.
            return (await paymentWaitingDao.GetPaymentWaitingAsync(from, to))
                .Select(bill => new PenChartPaymentWaiting
                {
                    year = bill.Year,
                    visit_id = bill.Wno,
                    registered_at = bill.JsDate.Date + bill.JsTime,
                    patient_id = bill.Cno,
                    patient_name = bill.Patient,
                    rrn = bill.Pregi,
                    gender = bill.Gender,
                    birthday = DateOrNull(bill.Birthday),
                    phone = bill.Tel,
                    phone2 = bill.Tel2,
                    address = bill.Address,
                    room = bill.Jinryosil,
                    user_id = bill.UserId,
                    dept = bill.UDept,
                    first_visit = bill.ChoJae,
                    total = bill.OrderPri2,
                    insured_share = bill.Bongy,
                    uninsured = bill.Bonngy,
                    prepaid = bill.PreProcPri,
                    prepaid_tax = bill.PreProcTaxPri,
                    cut_price = bill.CutPrice,
                    taxed_fee = bill.TaxJinryobi,
                    added_tax = bill.SnaddTaxPri,
                    procedures_done = bill.TreatedCnt,
                    procedures = bill.TotalCnt
                })
                .ToList();
        }

        /// <summary>
        /// The visits paid on the days from (inclusive) to (exclusive).
        /// </summary>
        public async Task<object> GetPaymentCompletedList(DateTime from, DateTime to)
        {
            // paid_at combines PayDate's day with PayTime, the same way registered_at combines
            // JsDate and JsTime. No sorting is done here.
            return (await paymentCompletedDao.GetPaymentCompletedAsync(from, to))
                .Select(paid => new PenChartPaymentCompleted
                {
                    visit_id = paid.Wno,
                    registered_at = paid.JsDate.Date + paid.JsTime,
                    paid_at = paid.PayDate.Date + paid.PayTime,
                    patient_id = paid.Cno,
                    patient_name = paid.Patient,
                    rrn = paid.Pregi,
                    gender = paid.Gender,
                    birthday = DateOrNull(paid.Birthday),
                    phone = paid.Tel,
                    address = paid.Address,
                    room = paid.Jinryosil,
                    dept = paid.UDept,
                    first_visit = paid.ChoJae,
                    cash = paid.CashAmount,
                    card = paid.CardAmount,
                    ddocdoc = paid.DDocDocAmount,
                    deposit = paid.DepositAmount,
                    bank = paid.BankAmount,
                    pay_methods = paid.SnGubun,
                    treatments = paid.TrCheck
                })
                .ToList();
        }

        #endregion
    }
}
