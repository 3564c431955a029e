using System.Collections.Generic;

namespace Alromex.Framework.Business.Common.Model.APIs
{
    /// <summary>
    /// A day of a patient's procedures (date yyyy-MM-dd) with that day's consult (null when there
    /// is none).
    /// </summary>
    public class PenChartRecordProcedureDay
    {
        public string date { get; set; }
        public List<PenChartRecordProcedure> procedures { get; set; } = new List<PenChartRecordProcedure>();
        public PenChartRecordConsult consult { get; set; }
    }
}
