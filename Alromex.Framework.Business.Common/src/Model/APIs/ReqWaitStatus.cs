namespace Alromex.Framework.Business.Common.Model.APIs
{
    /// <summary>
    /// Body of a wait-status change of a registration: the id of a code of /register/waitstatus,
    /// or 0 for none.
    /// </summary>
    public class ReqWaitStatus
    {
        public int wait_status_id { get; set; }
    }
}
