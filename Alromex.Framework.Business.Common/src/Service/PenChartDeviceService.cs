/*
 * Maps device rows of IPenChartDeviceDao to the business PenChartDevice and back, copying each
 * member one to one except DeviceInfo, which is a JSON string in the row and an object in the
 * model, turned by Newtonsoft.Json in ToModel and ToRow. UpdateDeviceInfo serializes the info
 * itself. Approval reads the row, changes it and writes the whole row back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Alromex.Framework.Business.Common.Model;
using Alromex.Framework.Business.Common.Service.Base;
using Alromex.Framework.Dao.Repository;
using Newtonsoft.Json;
using DaoModel = Alromex.Framework.Dao.Model;

namespace Alromex.Framework.Business.Common.Service
{
    public class PenChartDeviceService : IPenChartDeviceService
    {
        private readonly IPenChartDeviceDao penChartDeviceDao;

        public PenChartDeviceService(IPenChartDeviceDao penChartDeviceDao)
        {
            this.penChartDeviceDao = penChartDeviceDao;
        }

        public PenChartDevice GetPenChartDevice(string deviceId)
        {
            return ToModel(penChartDeviceDao.Get(deviceId));
        }

        public async Task<PenChartDevice> GetPenChartDeviceAsync(string deviceId)
        {
            return ToModel(await penChartDeviceDao.GetPenChartDeviceAsync(deviceId));
        }

        public Task<int> InsertAsync(PenChartDevice device)
        {
            // Maps and inserts as given: nothing here fills dates or approval, so any unset
            // DateTime reaches the DAO as DateTime.MinValue.
            return penChartDeviceDao.InsertAsync(ToRow(device));
        }

        /// <summary>
        /// Records what the device signed in with, and when.
        /// </summary>
        public async Task UpdateDeviceInfo(string deviceId, DeviceInfo info)
        {
            // info must not be null. A login time the caller set is kept; only default(DateTime)
            // is replaced with local now, and the caller's object is changed in place.
            if (info.LastLoginDateTime == default)
            {
                info.LastLoginDateTime = DateTime.Now;
            }
            await penChartDeviceDao.UpdateDeviceInfo(deviceId, JsonConvert.SerializeObject(info));
        }

        /// <summary>
        /// Every device, those waiting for approval first, then by request date, newest first.
        /// </summary>
        public IEnumerable<PenChartDevice> GetPenChartDevices()
        {
            // OrderBy on a bool puts false first, so pending devices lead: pending day 1, approved
            // day 3 and pending day 2 come out as pending 2, pending 1, approved 3. ToList runs
            // the DAO query once, here.
            return penChartDeviceDao.GetAll()
                .Select(ToModel)
                .OrderBy(device => device.IsApproved)
                .ThenByDescending(device => device.CreatedDateTime)
                .ToList();
        }

        /// <summary>
        /// Approves the device from now on; an unknown device changes nothing.
        /// </summary>
        public void ApprovePenChartDevice(string deviceId)
        {
            // The full row is read so that Update writes every other column back unchanged.
            var row = penChartDeviceDao.Get(deviceId);
            if (row == null) return;

            row.IsApproved = true;
            row.ApprovedDateTime = DateTime.Now;
            row.ModifiedDateTime = DateTime.Now;
            penChartDeviceDao.Update(row);
        }

        public void DeletePenChartDevice(string deviceId)
        {
            penChartDeviceDao.Delete(deviceId);
        }

        public static PenChartDevice ToModel(DaoModel.PenChartDevice row)
        {
            // A null row maps to null rather than throwing.
            if (row == null) return null;
            // A null or empty DeviceInfo column gives a null DeviceInfo; any other text must be
            // valid JSON, or JsonConvert throws and the whole read fails.
            return new PenChartDevice
            {
                Id = row.Id,
                UserId = row.UserId,
                DeviceManufacturer = row.DeviceManufacturer,
                DeviceName = row.DeviceName,
                IsApproved = row.IsApproved,
                ApprovedDateTime = row.ApprovedDateTime,
                CreatedDateTime = row.CreatedDateTime,
                ModifiedDateTime = row.ModifiedDateTime,
                ModifiedUserId = row.ModifiedUserId,
                DeviceInfo = string.IsNullOrEmpty(row.DeviceInfo) ? null : JsonConvert.DeserializeObject<DeviceInfo>(row.DeviceInfo)
            };
        }

        /// <summary>
        /// Unlike ToModel, this needs a non-null device. A null DeviceInfo becomes a null column,
        /// which ToModel reads back as null, so the round trip keeps it.
        /// </summary>
        public static DaoModel.PenChartDevice ToRow(PenChartDevice device)
        {
            return new DaoModel.PenChartDevice
            {
                Id = device.Id,
                UserId = device.UserId,
                DeviceManufacturer = device.DeviceManufacturer,
                DeviceName = device.DeviceName,
                IsApproved = device.IsApproved,
                ApprovedDateTime = device.ApprovedDateTime,
                CreatedDateTime = device.CreatedDateTime,
                ModifiedDateTime = device.ModifiedDateTime,
                ModifiedUserId = device.ModifiedUserId,
                DeviceInfo = device.DeviceInfo == null ? null : JsonConvert.SerializeObject(device.DeviceInfo)
            };
        }
    }
}
