using System;

namespace Alromex.Framework.Business.Common.Model.APIs
{
    /// <summary>
    /// A patient memo as the memo routes answer it.
    /// </summary>
    public class PenChartRecordMemo
    {
        public int id { get; set; }
        public string patient_idx { get; set; }
        public string memo { get; set; }
        public string adviser { get; set; }
        public string modify_adviser { get; set; }
        public DateTime created_at { get; set; }
        public DateTime modified_at { get; set; }
        public int pin { get; set; }
    }
}
