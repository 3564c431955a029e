namespace Alromex.Framework.Business.Common.Model.APIs
{
    public class SignIn
    {
        public string hospitalCode { get; set; }
        public string uId { get; set; }
        public string uPassword { get; set; }
        public string device_id { get; set; }
        /// <summary>
        /// The device's AES key, encrypted with the server's RSA public key; empty for a device that
        /// takes its lists unencrypted.
        /// </summary>
        public string encryptedAesKey { get; set; }
        public string item_version { get; set; }
    }
}
