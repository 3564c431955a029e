/*
 * Holds one memo and splits both its creation and its modification into a DateTime plus a
 * TimeSpan. Memo and MemoRTF are separate strings, so nothing keeps them in step.
 */
using System;

namespace Alromex.Framework.Dao.Model
{
    public class PatientConsultMemo
    {
        public int Sno { get; set; }
        public string Cno { get; set; }
        public int Type { get; set; }
        public int Category { get; set; }
        public DateTime CsDate { get; set; }
        public TimeSpan CsTime { get; set; }
        public string Adviser { get; set; }
        public string Memo { get; set; }
        public string MemoRTF { get; set; }
        public string ModifyAdviser { get; set; }
        public DateTime ModifyDate { get; set; }
        public TimeSpan ModifyTime { get; set; }
        /// <summary>
        /// Active and Pin are ints rather than bools, so any integer is accepted.
        /// </summary>
        public int Active { get; set; }
        public int Pin { get; set; }
    }
}
