namespace Alromex.Framework.Business.Common.Model.APIs
{
    /// <summary>
    /// Body of a consult of a patient on a day (POST /procedure/consult): the day's consult is
    /// replaced, or written when the day has none.
    /// </summary>
    public class CpConsult
    {
        public string patient_idx { get; set; }
        public System.DateTime consult_date { get; set; }
        public string consult { get; set; }
    }
}
