using System;
using System.ComponentModel;

namespace Alromex.Framework.Business.Common.Model.APIs
{
    /// <summary>
    /// A patient found by number, name or phone. rrn, the phones and address are encrypted for a
    /// device with a key.
    /// </summary>
    public class PenChartPatient
    {
        public string patient_id { get; set; }
        public string patient_name { get; set; }
        [Description("주민번호")]
        public string rrn { get; set; }
        public string gender { get; set; }
        public DateTime? birthday { get; set; }
        [Description("연락처")]
        public string phone { get; set; }
        [Description("연락처")]
        public string phone2 { get; set; }
        [Description("주소")]
        public string address { get; set; }
        public DateTime? last_visit { get; set; }
    }
}
