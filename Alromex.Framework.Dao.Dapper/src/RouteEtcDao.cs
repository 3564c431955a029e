/*
 * Reads rows of per-year ROUTE…ETC tables through QueryFactory's synchronous Get. Table names
 * combine the patient class string, the fixed ETC part and the year. As with routes, each result
 * is stamped with the Year and PatientClass used to pick its table. Lookups cover a whole year, a
 * list of route IDs, a single route ID, or every year table spanned by a date range without any
 * date filter.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;


using Alromex.Framework.Common.Global.Util;
using Alromex.Framework.Dao.Repository;
using Alromex.Framework.Dao.Dapper.Factory;
using Alromex.Framework.Dao.Model;
using static Alromex.Framework.Common.Global.Constant.Constants.Literals;

namespace Alromex.Framework.Dao.Dapper.Repository
{
    /// <summary>
    /// 경로ETC Entity DAO
    /// </summary>
    public class RouteEtcDao : IRouteEtcDao
    {           
        #region Sync Method
        /// <summary>
        /// 년도별 경로ETC 조회
        /// </summary>
        /// <param name="patientClass">환자구분</param>
        /// <param name="year">연도</param>
        /// <returns></returns>
        public IEnumerable<RouteEtc> GetRouteEtcsByYear(Enums.환자구분 patientClass, int year)
        {
            // There is no WHERE clause, so every row of that year's table is returned, stamped
            // lazily when the caller enumerates.
            var query = $@"
                SELECT *
                FROM ROUTE{patientClass.GetAlromexPatientClassString()}ETC{year}
            ;";

            var list = QueryFactory.Get<RouteEtc>(query, null, null, true);

            return list.Select(r =>
            {
                r.Year = year;
                r.PatientClass = patientClass;

                return r;
            });

        }

        /// <summary>
        /// 년도별 경로 목록 조회
        /// </summary>
        /// <param name="patientClass">환자구분</param>
        /// <param name="year">연도</param>
        /// <param name="routeIds">경로 아이디 목록</param>
        /// <returns></returns>
        public IEnumerable<RouteEtc> GetRouteEtcsByYear(Enums.환자구분 patientClass, int year, int[] routeIds)
        {
            // An empty routeIds array puts NullString in the IN list; for example, {10, 11} gives
            // ROUTEID IN (10,11).
            var query = $@"
                SELECT *
                FROM ROUTE{patientClass.GetAlromexPatientClassString()}ETC{year}
                WHERE ROUTEID IN ({(routeIds.Length > 0 ? string.Join(",", routeIds) : NullString)})
                ;
";
            var list = QueryFactory.Get<RouteEtc>(query, null, null, true);

            return list.Select(r =>
            {
                r.Year = year;
                r.PatientClass = patientClass;

                return r;
            });
        }

        /// <summary>
        /// 년월일로 경로ETC 조회
        /// </summary>
        /// <param name="patientClass">환자구분</param>
        /// <param name="from">검색시작일</param>
        /// <param name="to">검색종료일</param>
        /// <returns></returns>
        public IEnumerable<RouteEtc> GetRouteEtcsByYear(Enums.환자구분 patientClass,
                                                                                       DateTime from, DateTime to)
        {
            // {{0}} survives interpolation as a placeholder for each year. Only the years of from
            // and to matter because the query has no date condition, so 2019-06-01 to 2021-01-01
            // reads all rows of the 2019, 2020 and 2021 tables.
            var query = $@"
                SELECT *
                FROM ROUTE{patientClass.GetAlromexPatientClassString()}ETC{{0}}
            ;";
            var routeEtcList = new List<RouteEtc>();

            // 조회 시작 년도부터 ~ 조회하는 년도 만큼 루핑..
            for (var year = from.Year; year <= to.Year; year++)
            {
                var currentYear = year;

                // AddRange enumerates the lazy Select in the same iteration, so currentYear is the
                // year of the table just read.
                var list = QueryFactory.Get<RouteEtc>(string.Format(query, year), null, null, true);
                var curList = list.Select(r =>
                {
                    r.Year = currentYear;
                    r.PatientClass = patientClass;
                    return r;
                });
                routeEtcList.AddRange(curList);
            }

            return routeEtcList;
        }

        /// <summary>
        /// 년도별 경로ETC 조회
        /// </summary>
        /// <param name="patientClass">환자구분</param>
        /// <param name="year">년도</param>
        /// <param name="routeId">경로  아이디</param>
        /// <returns></returns>
        public RouteEtc GetRouteEtcByYear(Enums.환자구분 patientClass, int year, int routeId)
        {
            var query = $@"
SELECT *
FROM ROUTE{patientClass.GetAlromexPatientClassString()}ETC{year}
WHERE ROUTEID = {routeId}
";
            var routeEtc = QueryFactory.Get<RouteEtc>(query, null, null, true).FirstOrDefault();

            // Without a match, FirstOrDefault gives null, which is returned before stamping so the
            // null is never dereferenced.
            if (routeEtc == null)
            {
                return null;
            }

            routeEtc.PatientClass = patientClass;
            routeEtc.Year = year;

            return routeEtc;
        }
        #endregion
    }
}
