using Alromex.Framework.Common.Global.Enums;

namespace Alromex.Framework.Business.Common.Model.APIs
{
    /// <summary>
    /// The signed-in user and the state of the device they use (None when it never asked for
    /// certification, Waiting until approved, Approved).
    /// </summary>
    public class PenChartAuthMe
    {
        public string user_id { get; set; }
        public string user_name { get; set; }
        public string occupation { get; set; }
        public string device_id { get; set; }
        public DeviceStatus device_status { get; set; }
        public bool is_approved { get; set; }
    }
}
