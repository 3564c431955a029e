namespace Alromex.Framework.Business.Common.Model.APIs
{
    /// <summary>
    /// A wait-status code; prog_id is the part of the clinic it belongs to (0 원무, 1 외래, 3 투약, …).
    /// </summary>
    public class PenChartWaitStatus
    {
        public int id { get; set; }
        public int order { get; set; }
        public string name { get; set; }
        public int prog_id { get; set; }
    }
}
