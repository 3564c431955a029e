/*
 * Holds one flat row of patient details, reception date and time, charge amounts and counts, with
 * no behaviour. The amounts here are decimal, whereas Bill keeps OrderPri2, Bongy, Bonngy,
 * CutPrice, PreProcTaxPri, TaxJinryobi and SnaddTaxPri as int. Copying between the two needs
 * conversion, and any fraction is lost on the way to int.
 */
using System;

namespace Alromex.Framework.Dao.Model
{
    public class PaymentWaiting
    {
        public string Cno { get; set; }
        public int Wno { get; set; }
        public string Patient { get; set; }
        public string Pregi { get; set; }
        public DateTime Birthday { get; set; }
        public string Tel { get; set; }
        public string Tel2 { get; set; }
        public string Address { get; set; }
        public string Gender { get; set; }
        public string Jinryosil { get; set; }
        public string UserId { get; set; }
        public string KtFlag { get; set; }
        public int Bcg { get; set; }
        public int UDept { get; set; }
        public int Year { get; set; }
        public DateTime JsDate { get; set; }
        public TimeSpan JsTime { get; set; }
        public int ChoJae { get; set; }
        public decimal OrderPri2 { get; set; }
        public decimal Bongy { get; set; }
        public decimal Bonngy { get; set; }
        public decimal PreProcPri { get; set; }
        public decimal PreProcTaxPri { get; set; }
        public decimal CutPrice { get; set; }
        public decimal TaxJinryobi { get; set; }
        public decimal SnaddTaxPri { get; set; }
        /// <summary>
        /// TreatedCnt and TotalCnt are independent ints; nothing here keeps TreatedCnt at or below
        /// TotalCnt.
        /// </summary>
        public int TreatedCnt { get; set; }
        public int TotalCnt { get; set; }
    }
}
