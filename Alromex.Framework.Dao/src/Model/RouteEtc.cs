/*
 * Holds Year, PatientClass, EtcId, RouteId and a double UserWait that keeps fractions
 * PatientStatus's int UserWait cannot.
 */
using Alromex.Framework.Common.Global.Enums;

namespace Alromex.Framework.Dao.Model
{
    public class RouteEtc
    {
        public int Year { get; set; }
        public 환자구분 PatientClass { get; set; }
        public int EtcId { get; set; }
        public int RouteId { get; set; }
        public double UserWait { get; set; }
    }
}
