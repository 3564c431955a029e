/*
 * Describes a connected device for a user; its connection time is stored as a string, not a
 * DateTime.
 */
namespace Alromex.Framework.Common.Global.CommonType
{
    public class ConnectedDevice
    {
        public string ContextId { get; set; }
        public string UserId { get; set; }
        public string Manufacturer { get; set; }
        public string DeviceName { get; set; }
        public string ConnectedDateTime { get; set; }
    }
}
