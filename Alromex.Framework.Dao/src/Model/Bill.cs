/*
 * Holds one record of integer money amounts, status flags and issue, payment and processing
 * timestamps, with no behaviour. The amounts are int, so they hold whole values only. Every
 * value-typed member is non-nullable and reads 0, TimeSpan.Zero or DateTime.MinValue when not set.
 */
using System;

namespace Alromex.Framework.Dao.Model
{
    public class Bill
    {
        public int Bno { get; set; }
        public string HospitalNo { get; set; }
        public string Cno { get; set; }
        public int AttachedYear { get; set; }
        public int Wno { get; set; }
        public int TotJinryobi { get; set; }
        public int ChungGu { get; set; }
        public int Bongy { get; set; }
        public int Bonngy { get; set; }
        public int CutPrice { get; set; }
        public int Bonin100Under { get; set; }
        public int OrderPri1 { get; set; }
        public int OrderPri2 { get; set; }
        public int BillPri1 { get; set; }
        public int BillPri2 { get; set; }
        public int DcPrice { get; set; }
        public int PreProCpri { get; set; }
        public int RecvaMount { get; set; }
        public int SupportMoney { get; set; }
        public int SupportRson { get; set; }
        public int TotDiffCost { get; set; }
        public int TotSuJinJa { get; set; }
        public int TuDays { get; set; }
        public string PrintMemo { get; set; }

        /// <summary>
        /// ProcStatus, IsDel and Active are plain ints rather than bool or enum, so nothing in this
        /// class limits them to particular values.
        /// </summary>
        public int ProcStatus { get; set; }

        public int IsDel { get; set; }

        public int Active { get; set; }
        public int LedgerView { get; set; }

        public int IssueType { get; set; }
        public string IssueUserId { get; set; }

        /// <summary>
        /// Issue and processing moments are each stored as a DateTime plus a separate TimeSpan. For
        /// example, IssueDate.Date plus an IssueTime of 14:30:00 gives 14:30 on that day.
        /// </summary>
        public DateTime IssueDate { get; set; }

        public TimeSpan IssueTime { get; set; }

        /// <summary>
        /// PayDate has no separate time property, unlike IssueDate and ProcDate.
        /// </summary>
        public DateTime PayDate { get; set; }

        public string ProcUserId { get; set; }

        public DateTime ProcDate { get; set; }

        public TimeSpan ProcTime { get; set; }

        public int TaxJinryobi { get; set; }

        public int PreProcTaxPri { get; set; }

        public int TaxDcPrice { get; set; }

        public int RecvTaxAmount { get; set; }

        public int CutTaxPrice { get; set; }

        public int SnaddTaxPri { get; set; }
    }
}
