/*
 * Flat record that types PatientClass with the 환자구분 enum from
 * Alromex.Framework.Common.Global.Enums, while its other flags stay plain ints.
 */
using System;
using Alromex.Framework.Common.Global.Enums;

namespace Alromex.Framework.Dao.Model
{
    public class Dis
    {
        public int Year { get; set; }
        /// <summary>
        /// As an enum property, an unset PatientClass holds the enum's zero value, which may or may
        /// not be a named member.
        /// </summary>
        public 환자구분 PatientClass { get; set; }
        public int Wno { get; set; }
        public int Ono { get; set; }
        public string DisCode { get; set; }
        public string OCode { get; set; }
        public string SCode { get; set; }
        public string SpCode { get; set; }
        public string KName { get; set; }
        public string EName { get; set; }
        public string OName { get; set; }
        public string DisDept { get; set; }
        public int Site { get; set; }
        public int BSusul { get; set; }
        public int BDoubt { get; set; }
        public string Cause { get; set; }
        /// <summary>
        /// Sitmp, Itmp and Stmp are an int, an int and a string, and nothing in this class ties
        /// them to the other fields.
        /// </summary>
        public int Sitmp { get; set; }
        public int Itmp { get; set; }
        public string Stmp { get; set; }
        /// <summary>
        /// SDate is non-nullable and reads DateTime.MinValue when not set.
        /// </summary>
        public DateTime SDate { get; set; }
        public int IsDrg { get; set; }
    }
}
