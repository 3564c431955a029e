/*
 * Holds one flattened record containing every Route member, plus RouteEtc's EtcId and UserWait and
 * further fields such as Birthday, LastVisit and SMemo. Several shared members differ in type from
 * those classes, so copying between them needs explicit conversions.
 */
using System;

namespace Alromex.Framework.Dao.Model
{
    public class PatientStatus
    {
        public int RecvMoney { get; set; }
        public int Year { get; set; }
        /// <summary>
        /// PatientClass is int here but 환자구분 on Route and RouteEtc, so copying needs a cast.
        /// </summary>
        public int PatientClass { get; set; }
        public int RouteId { get; set; }
        public int Wno { get; set; }
        /// <summary>
        /// SrlNo is a byte here but an int on Route, so it holds only 0 to 255. Copying from Route
        /// needs a narrowing cast, and in an unchecked context 256 wraps to 0.
        /// </summary>
        public byte SrlNo { get; set; }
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
        public string Descript3 { get; set; }
        /// <summary>
        /// WaitStatus is int? here but int on Route, so copying into Route needs a value for null;
        /// GetValueOrDefault gives 0.
        /// </summary>
        public int? WaitStatus { get; set; }
        public int EtcId { get; set; }
        /// <summary>
        /// UserWait is an int here but a double on RouteEtc. A cast from double drops the fraction,
        /// so 2.7 becomes 2.
        /// </summary>
        public int UserWait { get; set; }
        public DateTime Birthday { get; set; }
        public DateTime LastVisit { get; set; }
        public string SMemo { get; set; }
        public DateTime? StartDate { get; set; }
        public int Chronic { get; set; }
        public int NewStatus { get; set; }
        public int IsNewPatient { get; set; }
        public string JKey { get; set; }
        public int ReceiptType { get; set; }
        public int MobileServiceCode { get; set; }
        public int VisitType { get; set; }
        public TimeSpan JinTime { get; set; }
        public string Jinryosil { get; set; }
        public int Gumjin { get; set; }
        public int Tr09 { get; set; }
        public int Tr10 { get; set; }
        public int ChoJae { get; set; }
        public int? CertType { get; set; }
        /// <summary>
        /// SDate and STime have the same names and types as on Sched.
        /// </summary>
        public DateTime SDate { get; set; }
        public TimeSpan STime { get; set; }
        public string SsMemo { get; set; }
    }
}
