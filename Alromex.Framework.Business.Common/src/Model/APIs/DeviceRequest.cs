namespace Alromex.Framework.Business.Common.Model.APIs
{
    /// <summary>
    /// Body of a pen-chart device certification request; the device and the user come from the token.
    /// </summary>
    public class DeviceRequest
    {
        public string device_manufacturer { get; set; }
        public string device_name { get; set; }
    }
}
