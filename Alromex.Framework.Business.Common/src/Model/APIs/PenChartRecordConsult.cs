namespace Alromex.Framework.Business.Common.Model.APIs
{
    /// <summary>
    /// The consult of a patient on a day.
    /// </summary>
    public class PenChartRecordConsult
    {
        public int id { get; set; }
        public string patient_idx { get; set; }
        public string consult_date { get; set; }
        public string consult_time { get; set; }
        public string consult { get; set; }
        public string adviser { get; set; }
    }
}
