/*
 * A plain data object for one waiting visit, holding the patient's details and the bill. The bill
 * amounts here are decimal, while the amounts of a completed payment are int.
 */
using System;
using System.ComponentModel;

namespace Alromex.Framework.Business.Common.Model.APIs
{
    /// <summary>
    /// A visit waiting at the payment desk, with its bill. rrn, the phones and address are
    /// encrypted for a device with a key.
    /// </summary>
    public class PenChartPaymentWaiting
    {
        public int year { get; set; }
        public int visit_id { get; set; }
        public DateTime registered_at { get; set; }
        public string patient_id { get; set; }
        public string patient_name { get; set; }
        /// <summary>
        /// rrn, phone, phone2 and address are the only members with a Description attribute, and
        /// they use the same labels as PenChartPatient.
        /// </summary>
        [Description("주민번호")]
        public string rrn { get; set; }
        public string gender { get; set; }
        /// <summary>
        /// Nullable, so a patient with no birthday gives null here.
        /// </summary>
        public DateTime? birthday { get; set; }
        [Description("연락처")]
        public string phone { get; set; }
        [Description("연락처")]
        public string phone2 { get; set; }
        [Description("주소")]
        public string address { get; set; }
        public string room { get; set; }
        public string user_id { get; set; }
        public int dept { get; set; }
        public int first_visit { get; set; }
        /// <summary>
        /// These are decimal, so money values keep their exact amounts with no floating-point
        /// rounding.
        /// </summary>
        public decimal total { get; set; }
        public decimal insured_share { get; set; }
        public decimal uninsured { get; set; }
        public decimal prepaid { get; set; }
        public decimal prepaid_tax { get; set; }
        public decimal cut_price { get; set; }
        public decimal taxed_fee { get; set; }
        public decimal added_tax { get; set; }
        public int procedures_done { get; set; }
        public int procedures { get; set; }
    }
}
