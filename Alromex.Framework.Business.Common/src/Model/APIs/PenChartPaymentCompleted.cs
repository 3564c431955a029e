using System;
using System.ComponentModel;

namespace Alromex.Framework.Business.Common.Model.APIs
{
    /// <summary>
    /// A paid visit, with the amount paid by each method; pay_methods and treatments are the
    /// EMR's short labels (현금/카드, 주/물/검/방). rrn, phone and address are encrypted for a
    /// device with a key.
    /// </summary>
    public class PenChartPaymentCompleted
    {
        public int visit_id { get; set; }
        public DateTime registered_at { get; set; }
        public DateTime paid_at { get; set; }
        public string patient_id { get; set; }
        public string patient_name { get; set; }
        [Description("주민번호")]
        public string rrn { get; set; }
        public string gender { get; set; }
        public DateTime? birthday { get; set; }
        [Description("연락처")]
        public string phone { get; set; }
        [Description("주소")]
        public string address { get; set; }
        public string room { get; set; }
        public int dept { get; set; }
        public int first_visit { get; set; }
        public int cash { get; set; }
        public int card { get; set; }
        public int ddocdoc { get; set; }
        public int deposit { get; set; }
        public int bank { get; set; }
        public string pay_methods { get; set; }
        public string treatments { get; set; }
    }
}
