using Alromex.Framework.Common.Global.Enums;

namespace Alromex.Framework.Business.Common.Model.APIs
{
    /// <summary>
    /// Request and response bodies of the consent API (/api/consent/).
    /// </summary>
    public static class ConsentAPI
    {
        public static class Request
        {
            public class SignIn
            {
                public string userId { get; set; }
                public string userPassword { get; set; }
                public string deviceId { get; set; }
                public string itemVersion { get; set; }
            }

            public class Device
            {
                public string deviceManufacturer { get; set; }
                public string deviceName { get; set; }
            }
        }

        public static class Response
        {
            /// <summary>
            /// The failure result of the consent workflow; errorCode becomes the HTTP status.
            /// </summary>
            public class Error
            {
                public int errorCode { get; set; }
                public string message { get; set; }
            }

            public class Hospital
            {
                public string name { get; set; }
            }

            public class Device
            {
                public DeviceStatus statusCode { get; set; }
            }
        }
    }
}
