/*
 * Reads rows from per-year TSUNAB tables, each named from TSUNAB, the string GlobalUtil gives for
 * the patient class, and the year. Every query also returns the year and a class flag (0 for 입원, 1
 * for any other class) as YEAR and PATIENTCLASS. For 입원 the rows are keyed and ordered by ADMNO,
 * and for any other class by WNO.
 */
using System.Collections.Generic;
using System.Linq;
using Alromex.Framework.Common.Global.Constant;
using Alromex.Framework.Common.Global.Enums;
using Alromex.Framework.Common.Global.Util;
using Alromex.Framework.Dao.Dapper.Factory;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository;

namespace Alromex.Framework.Dao.Dapper.Repository
{
    public class TSunabDao : ITSunabDao
    {
        public IEnumerable<TSunab> GetTSunabList(환자구분 patientClass, int year)
        {
            return QueryFactory.Get<TSunab>($@"
SELECT {year} AS YEAR, {(patientClass == 환자구분.입원 ? 0 : 1)} AS PATIENTCLASS, *
FROM TSUNAB{GlobalUtil.GetAlromexPatientClassString(patientClass)}{year}
ORDER BY {(patientClass == 환자구분.입원 ? "ADMNO" : "WNO")}
;");
        }

        /// <summary>
        /// When visitNumbers is empty, Constants.Literals.NullString goes into the IN list in place
        /// of the empty join. Otherwise the numbers are joined with commas, so {3, 7} gives in
        /// (3,7).
        /// </summary>
        public IEnumerable<TSunab> GetTSunabList(환자구분 patientClass, int year, IEnumerable<int> visitNumbers)
        {
            return QueryFactory.Get<TSunab>($@"
SELECT {year} AS YEAR, {(patientClass == 환자구분.입원 ? 0 : 1)} AS PATIENTCLASS, *
FROM TSUNAB{GlobalUtil.GetAlromexPatientClassString(patientClass)}{year}
WHERE {(patientClass == 환자구분.입원 ? "ADMNO" : "WNO")} in ({(visitNumbers.Any() ? string.Join(",", visitNumbers) : Constants.Literals.NullString)})
ORDER BY {(patientClass == 환자구분.입원 ? "ADMNO" : "WNO")}
;");
        }

        /// <summary>
        /// SingleOrDefault returns null when no row has this visit number and throws if more than
        /// one does.
        /// </summary>
        public TSunab GetTSunab(환자구분 patientClass, int year, int visitNumber)
        {
            return QueryFactory.Get<TSunab>($@"
SELECT {year} AS YEAR, {(patientClass == 환자구분.입원 ? 0 : 1)} AS PATIENTCLASS, *
FROM TSUNAB{GlobalUtil.GetAlromexPatientClassString(patientClass)}{year}
WHERE {(patientClass == 환자구분.입원 ? "ADMNO" : "WNO")} = {visitNumber}
ORDER BY {(patientClass == 환자구분.입원 ? "ADMNO" : "WNO")}
;").SingleOrDefault();
        }
    }
}
