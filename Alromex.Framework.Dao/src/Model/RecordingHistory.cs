/*
 * Holds one history line that repeats Js's Year, PatientClass, Wno, AdmNo, Cno, JsDate, JinTime
 * and DoctorUid with the same types, plus a 과거기록구분 group, code, name and dose text.
 */
using System;
using Alromex.Framework.Common.Global.Enums;

namespace Alromex.Framework.Dao.Model
{
    public class RecordingHistory
    {
        public int Year { get; set; }
        public 환자구분 PatientClass { get; set; }
        public int Wno { get; set; }
        public int AdmNo { get; set; }
        public string Cno { get; set; }
        public DateTime JsDate { get; set; }
        public TimeSpan JinTime { get; set; }
        public string DoctorUid { get; set; }
        public 과거기록구분 RecordingHistoryGroup { get; set; }
        public string Code { get; set; }
        public string KeyCode { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// TrDose, TrDay and TrCnt are strings, not numbers, so any arithmetic on them needs
        /// parsing first.
        /// </summary>
        public string TrDose { get; set; }
        public string TrDay { get; set; }
        public string TrCnt { get; set; }
        public int Clr { get; set; }
        public int Ono { get; set; }
    }
}
