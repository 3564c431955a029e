using System;
using Alromex.Framework.Common.Global.Enums;

namespace Alromex.Framework.Business.Common.Model
{
    /// <summary>
    /// What a device last signed in with; kept as JSON in the device row.
    /// </summary>
    public class DeviceInfo
    {
        public ItemType ItemType { get; set; }
        public string ItemVersion { get; set; }
        public DateTime LastLoginDateTime { get; set; }
    }
}
