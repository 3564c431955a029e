namespace Alromex.Framework.Business.Common.Model.APIs
{
    /// <summary>
    /// Body of a patient memo.
    /// </summary>
    public class RequestMemo
    {
        public string patient_idx { get; set; }
        public string memo { get; set; }
        public string user_id { get; set; }
    }
}
