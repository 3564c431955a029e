/*
 * Sign-in data: user id, password, device id and an item version, all strings.
 */
namespace Alromex.Framework.Business.Common.Model.Checkup
{
    public class LoginCheckup
    {
        public string UserId { get; set; }
        public string UserPassword { get; set; }
        public string DeviceId { get; set; }
        public string ItemVersion { get; set; }
    }
}
