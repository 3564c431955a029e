namespace Alromex.Framework.Business.Common.Model.APIs
{
    /// <summary>
    /// Body of a wait-status change of a registration.
    /// </summary>
    public class ReqWaitStatus
    {
        public int wait_status_id { get; set; }
    }
}
