/*
 * Holds one flat row of patient details, payment amounts kept in five separate int fields, and two
 * date/time pairs for reception and payment, with no behaviour.
 */
using System;

namespace Alromex.Framework.Dao.Model
{
    public class PaymentCompleted
    {
        public string Cno { get; set; }
        public int Wno { get; set; }
        public string Patient { get; set; }
        public string Pregi { get; set; }
        public DateTime Birthday { get; set; }
        public string Tel { get; set; }
        public string Address { get; set; }
        public string Gender { get; set; }
        public string Jinryosil { get; set; }
        public string KtFlag { get; set; }
        public int Bcg { get; set; }
        public int UDept { get; set; }
        /// <summary>
        /// No total is stored, so a caller who needs the sum adds all five amounts. For example,
        /// 10000 cash plus 5000 card with zero elsewhere gives 15000.
        /// </summary>
        public int CashAmount { get; set; }
        public int CardAmount { get; set; }
        public int DDocDocAmount { get; set; }
        public int DepositAmount { get; set; }
        public int BankAmount { get; set; }
        public DateTime JsDate { get; set; }
        public TimeSpan JsTime { get; set; }
        /// <summary>
        /// PayDate and PayTime form a moment separate from JsDate and JsTime. Each date reads
        /// DateTime.MinValue and each time TimeSpan.Zero when unset.
        /// </summary>
        public DateTime PayDate { get; set; }
        public TimeSpan PayTime { get; set; }
        public int ChoJae { get; set; }
        public string SnGubun { get; set; }
        public string TrCheck { get; set; }
    }
}
