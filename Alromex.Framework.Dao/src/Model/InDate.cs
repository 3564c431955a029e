/*
 * Holds one record of dates, times, codes and counters, almost all named and typed as in Js. No
 * logic runs. Unset ints read 0, DateTime members read DateTime.MinValue and TimeSpan members read
 * TimeSpan.Zero.
 */
using System;

namespace Alromex.Framework.Dao.Model
{
    public class InDate
    {
        public int Year { get; set; }
        /// <summary>
        /// PatientClass is a plain int here, while Js, Route, RouteEtc and RecordingHistory type it
        /// as the 환자구분 enum, so moving a value between them needs an explicit cast.
        /// </summary>
        public int PatientClass { get; set; }
        public int Wno { get; set; }
        public int AdmNo { get; set; }
        public DateTime IwDate { get; set; }
        public int JColor { get; set; }
        public int JTudays { get; set; }
        public int BTudays { get; set; }
        public string BunupCode { get; set; }
        public DateTime JsDate { get; set; }
        /// <summary>
        /// JsTime and JinTime are TimeSpan values kept apart from the DateTime members, so
        /// combining one with JsDate is left to the caller.
        /// </summary>
        public TimeSpan JsTime { get; set; }
        public TimeSpan JinTime { get; set; }
        public int ChoJae { get; set; }
        public int JuYaKong { get; set; }
        public int JjGubun { get; set; }
        public string KtFlag { get; set; }
        public string Shut { get; set; }
        public string DoctorUid { get; set; }
        public string JsUid { get; set; }
        public int UDept { get; set; }
        public int JrResult { get; set; }
        public int BCg { get; set; }
        public string Phenom { get; set; }
        public string PhenomRtf { get; set; }
        public string Subject { get; set; }
        /// <summary>
        /// Tr01 to Tr15 have the same names and int type as in Js, so they copy across one to one.
        /// </summary>
        public int Tr01 { get; set; }
        public int Tr02 { get; set; }
        public int Tr03 { get; set; }
        public int Tr04 { get; set; }
        public int Tr05 { get; set; }
        public int Tr06 { get; set; }
        public int Tr07 { get; set; }
        public int Tr08 { get; set; }
        public int Tr09 { get; set; }
        public int Tr10 { get; set; }
        public int Tr11 { get; set; }
        public int Tr12 { get; set; }
        public int Tr13 { get; set; }
        public int Tr14 { get; set; }
        public int Tr15 { get; set; }
        /// <summary>
        /// Dspbonbudam, Dspchunggu and Totjinryobi, together with IwDate and ShtMemo, are the only
        /// members here that Js does not have.
        /// </summary>
        public int Dspbonbudam { get; set; }
        public int Dspchunggu { get; set; }
        public int Totjinryobi { get; set; }
        public string ShtMemo { get; set; }
    }
}
