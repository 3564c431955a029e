/*
 * Holds one route row with PatientClass typed as 환자구분. PatientStatus repeats every member, but
 * with PatientClass as int, SrlNo as byte and WaitStatus as int?, so values do not copy across
 * without conversion.
 */
using System;
using Alromex.Framework.Common.Global.Enums;

namespace Alromex.Framework.Dao.Model
{
    public class Route
    {
        public int Year { get; set; }
        public 환자구분 PatientClass { get; set; }
        public int RouteId { get; set; }
        public int Wno { get; set; }
        /// <summary>
        /// SrlNo is int here, wider than the byte on PatientStatus.
        /// </summary>
        public int SrlNo { get; set; }
        public byte ProgId { get; set; }
        public string DestId { get; set; }
        public byte DestStat { get; set; }
        public string UserId { get; set; }
        public byte WaitSect { get; set; }
        public string Cno { get; set; }
        public string Patient { get; set; }
        public string Pregi { get; set; }
        public string Age { get; set; }
        public DateTime JsDate { get; set; }
        public TimeSpan JsTime { get; set; }
        public string Gender { get; set; }
        public byte Udept { get; set; }
        public string Descript { get; set; }
        public string Descript2 { get; set; }
        public int WaitStatus { get; set; }
    }
}
