/*
 * Holds one flat row of dates, counters, codes, names and text with no behaviour; InDate and
 * InTime split one moment into a DateTime and a TimeSpan.
 */
using System;

namespace Alromex.Framework.Dao.Model
{
    public class CpProcedure
    {
        public int Sno { get; set; }
        public string Cno { get; set; }
        public DateTime InDate { get; set; }
        public TimeSpan InTime { get; set; }
        /// <summary>
        /// Turn and Total are independent ints; nothing here keeps Turn within 1..Total or any
        /// other range.
        /// </summary>
        public int Turn { get; set; }
        public int Total { get; set; }
        public int TrYear { get; set; }
        public string InType { get; set; }
        public int Wno { get; set; }
        public int Ono { get; set; }
        public string TrCode { get; set; }
        public string KName { get; set; }
        public string EName { get; set; }
        public string Actor { get; set; }
        public string CommentMemo { get; set; }
        public string Doctor { get; set; }
        public string Done { get; set; }
        /// <summary>
        /// ParentKey is a plain string rather than a typed reference, so any link it makes to
        /// another row holds only as far as its callers keep it.
        /// </summary>
        public string ParentKey { get; set; }
        public int IssnOrder { get; set; }
    }
}
