/*
 * Holds one row of vital signs for a patient. The measured numbers are nullable, so a sign that
 * was not taken stays null.
 */
using System;

namespace Alromex.Framework.Dao.Model
{
    /// <summary>
    /// Vital signs taken at InDate and InTime; Value1 through Value10 sit beside the labels that
    /// VitalName stores per start date.
    /// </summary>
    public class Vital
    {
        public int Vno { get; set; }
        public string Cno { get; set; }
        public DateTime InDate { get; set; }
        public TimeSpan InTime { get; set; }
        /// <summary>
        /// BT and BW are decimals, which keep fractional readings; BP1, BP2, PR and RR are whole
        /// numbers.
        /// </summary>
        public decimal? BT { get; set; }
        public decimal? BW { get; set; }
        public int? BP1 { get; set; }
        public int? BP2 { get; set; }
        public int? PR { get; set; }
        public int? RR { get; set; }
        /// <summary>
        /// Value1 through Value10 are strings, so every free value is kept as text; VitalName holds
        /// labels for only five of them.
        /// </summary>
        public string Value1 { get; set; }
        public string Value2 { get; set; }
        public string Value3 { get; set; }
        public string Value4 { get; set; }
        public string Value5 { get; set; }
        public string Value6 { get; set; }
        public string Value7 { get; set; }
        public string Value8 { get; set; }
        public string Value9 { get; set; }
        public string Value10 { get; set; }
        public int? SItmp { get; set; }
        public int? Itmp { get; set; }
        public string Stmp { get; set; }
        public string UserId { get; set; }
        public string Memo { get; set; }
        /// <summary>
        /// BMI is stored as its own member, not computed here from BW or BH.
        /// </summary>
        public decimal? BMI { get; set; }
        public decimal? BH { get; set; }
    }
}
