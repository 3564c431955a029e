/*
 * Holds one record of string, int and date fields as auto-properties with no behavior.
 */
using System;

namespace Alromex.Framework.Dao.Model
{
    public class HosInfo
    {
        public string YoyangNum { get; set; }
        public string HName { get; set; }
        public string DpName { get; set; }
        public string RegiNum { get; set; }
        public string PostNum { get; set; }
        public string Address { get; set; }
        public string TelNo { get; set; }
        public string ModemNo { get; set; }
        public string FaxNo { get; set; }
        public string SjNum { get; set; }
        public string JbNum { get; set; }
        public string SujNum { get; set; }
        public int Sect { get; set; }
        public int Step { get; set; }
        public int Position { get; set; }
        public string Grade { get; set; }
        /// <summary>
        /// OpenDate and CloseDate are non-nullable, so an unset value is DateTime.MinValue, not
        /// null, and any check for a missing date has to test for that value.
        /// </summary>
        public DateTime OpenDate { get; set; }
        public DateTime CloseDate { get; set; }
        public int YoyangHos { get; set; }
        public int Pharmacist { get; set; }
        public int BohunUse { get; set; }
        public int NosukUse { get; set; }
        /// <summary>
        /// SpecialHos and UseChoiceTr are the only nullable ints here; every other int member reads
        /// 0 when unset.
        /// </summary>
        public int? SpecialHos { get; set; }
        public int? UseChoiceTr { get; set; }
        public int BirthWeakArea { get; set; }
    }
}
