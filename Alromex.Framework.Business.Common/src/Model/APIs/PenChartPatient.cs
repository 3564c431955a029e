using System;
using System.ComponentModel;

namespace Alromex.Framework.Business.Common.Model.APIs
{
    /// <summary>
    /// A patient, as searched for or as a document is filled in with. rrn, the phones and address
    /// go out encrypted to a device that signed in with an AES key.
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
