using System;

namespace Alromex.Framework.Dao.Model
{
    /// <summary>
    /// A vital value of a vital group, taken for a chart at InDate and InTime; Sequence is the key.
    /// </summary>
    public class Vtg
    {
        public int Sequence { get; set; }
        public int GroupVitalId { get; set; }
        public string ChartNo { get; set; }
        public DateTime InDate { get; set; }
        public TimeSpan InTime { get; set; }
        public string Value { get; set; }
    }
}
