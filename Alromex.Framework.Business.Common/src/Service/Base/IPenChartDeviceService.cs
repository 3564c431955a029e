/*
 * Contract for reading, adding, approving and deleting PenChartDevice records and for storing a
 * device's sign-in DeviceInfo; the single lookup comes both blocking and as a Task, and
 * InsertAsync answers an int.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Alromex.Framework.Business.Common.Model;

namespace Alromex.Framework.Business.Common.Service.Base
{
    public interface IPenChartDeviceService
    {
        PenChartDevice GetPenChartDevice(string deviceId);
        Task<PenChartDevice> GetPenChartDeviceAsync(string deviceId);
        Task<int> InsertAsync(PenChartDevice device);
        Task UpdateDeviceInfo(string deviceId, DeviceInfo info);
        IEnumerable<PenChartDevice> GetPenChartDevices();
        void ApprovePenChartDevice(string deviceId);
        void DeletePenChartDevice(string deviceId);
    }
}
