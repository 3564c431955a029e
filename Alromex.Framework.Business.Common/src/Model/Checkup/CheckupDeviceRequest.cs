/*
 * Carries a device's id, the user id, and the device's manufacturer and name; plain data, no
 * behavior.
 */
namespace Alromex.Framework.Business.Common.Model.Checkup
{
    public class CheckupDeviceRequest
    {
        public string DeviceId { get; set; }
        public string UserId { get; set; }
        public string DeviceManufacturer { get; set; }
        public string DeviceName { get; set; }
    }
}
