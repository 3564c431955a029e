using System;

namespace Alromex.Framework.Business.Common.Model
{
    /// <summary>
    /// A device of the clinic, with its DeviceInfo read from the row's JSON column.
    /// </summary>
    public class PenChartDevice
    {
        public string Id { get; set; }
        public string UserId { get; set; }
        public string DeviceManufacturer { get; set; }
        public string DeviceName { get; set; }
        public bool IsApproved { get; set; }
        public DateTime ApprovedDateTime { get; set; }
        public DateTime CreatedDateTime { get; set; }
        public DateTime ModifiedDateTime { get; set; }
        public string ModifiedUserId { get; set; }
        public DeviceInfo DeviceInfo { get; set; }
    }
}
