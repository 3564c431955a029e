/*
 * Holds a second set of fields for a Cno also found on Patient, mostly nullable. Add_Valid1,
 * Add_Valid2 and Chronic are the only non-nullable ints and read 0 when unset. Every other numeric
 * and date member can be null.
 */
using System;

namespace Alromex.Framework.Dao.Model
{
    public class Patient1
    {
        public string Cno { get; set; }
        public string PostNum1 { get; set; }
        public string Addr1 { get; set; }
        public string Tel1 { get; set; }
        public string Tel2 { get; set; }
        public int Add_Valid1 { get; set; }
        public int Add_Valid2 { get; set; }
        public int? Substance { get; set; }
        public int? Blood { get; set; }
        public DateTime? StartDate { get; set; }
        public string Email { get; set; }
        public int? BDm { get; set; }
        /// <summary>
        /// DTemp, ITemp, BTemp and STemp differ in type: decimal?, int?, int? and string.
        /// </summary>
        public decimal? DTemp { get; set; }
        public int? ITemp { get; set; }
        public string STemp { get; set; }
        public int? BTemp { get; set; }
        public string SMemoRtf { get; set; }
        public int? HSick { get; set; }
        public string HSickCode { get; set; }
        /// <summary>
        /// HSickValid and StartDate are both DateTime?, and PatientStatus.StartDate uses the same
        /// nullable type, so copying across needs no conversion.
        /// </summary>
        public DateTime? HSickValid { get; set; }
        public string WMemo { get; set; }
        public int? TelErr { get; set; }
        public int? Tel2Err { get; set; }
        public int? RecvMsg { get; set; }
        public string DisReg { get; set; }
        public string DisRegData { get; set; }
        public string YearTax { get; set; }
        public string IsNewPost { get; set; }
        public string JbPayNum { get; set; }
        public string SagoNum { get; set; }
        public string BaseAreaNo1 { get; set; }
        public string AddrCode1 { get; set; }
        /// <summary>
        /// Chronic is a non-nullable int here and on PatientStatus, so both read 0 for an unset
        /// value.
        /// </summary>
        public int Chronic { get; set; }
    }
}
