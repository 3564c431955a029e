namespace Alromex.Framework.Business.Common.Model.Checkup
{
    public class CheckupAuthMe
    {
        /// <summary>
        /// 1: approved, 2: waiting for approval, 3: request received, 0: unknown device.
        /// </summary>
        public int StatusCode { get; set; }
    }
}
