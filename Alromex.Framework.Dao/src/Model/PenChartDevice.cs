/*
 * Holds one device record with a string Id, an approval flag and audit timestamps, with no logic.
 * IsApproved and ApprovedDateTime are set separately, so an unapproved device still carries a
 * date, DateTime.MinValue if unset.
 */
using System;

namespace Alromex.Framework.Dao.Model
{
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

        public string DeviceInfo { get; set; }
    }
}
