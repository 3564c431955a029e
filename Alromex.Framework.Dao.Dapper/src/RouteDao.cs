/*
 * Reads and updates rows of per-year ROUTE tables, whose names join the patient class string and a
 * year, through QueryFactory. Values are interpolated into the SQL text, some of them through
 * QuotedString. Every read stamps Year and PatientClass on the returned Route objects from the
 * call's arguments, and UpdateRouteAsync later uses Year to pick the table. Date-range reads query
 * one table per calendar year, from the start year to the end year, and concatenate the results in
 * year order.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Data.SqlClient;
using System.Linq;


using Alromex.Framework.Common.Global.Util;
using Alromex.Framework.Dao.Repository;
using Alromex.Framework.Dao.Dapper.Factory;
using Alromex.Framework.Dao.Model;
using 환자구분 = Alromex.Framework.Common.Global.Enums.환자구분;
using 프로그램구분 = Alromex.Framework.Common.Global.Enums.프로그램구분;
using 대기상태 = Alromex.Framework.Common.Global.Enums.대기상태;
using static Alromex.Framework.Common.Global.Constant.Constants.Literals;
using System;

namespace Alromex.Framework.Dao.Dapper.Repository
{
    /// <summary>
    /// 경로 Entity DAO
    /// </summary>
    public class RouteDao : IRouteDao
    {
        #region Sync Method
        /// <summary>
        /// 환자구분, 진료일, WNO 로 경로 조회
        /// </summary>
        /// <param name="patientClass">환자구분</param>
        /// <param name="date">진료일</param>
        /// <param name="wno">환자 wno</param>
        /// <returns></returns>
        public Route GetRouteByDateAndWno(환자구분 patientClass, DateTime date, int wno)
        {
            // The table is chosen from date.Year, so only that year's table is searched.
            var query = $@"
                SELECT *
                FROM ROUTE{patientClass.GetAlromexPatientClassString()}{date.Year}
                WHERE WNO = {wno.QuotedString()}
            ;";

            var list = QueryFactory.Get<Route>(query, null, null, true);

            // Select is lazy and FirstOrDefault takes a single element, so only the first row is
            // stamped and returned. No rows gives null.
            return list.Select(r =>
            {
                r.Year = date.Year;
                r.PatientClass = patientClass;

                return r;
            }).FirstOrDefault();
        }

        /// <summary>
        /// 환자구분, 년도, 환자번호로 경로 조회
        /// </summary>
        /// <param name="patientClass">환자구분</param>
        /// <param name="year">년도</param>
        /// <param name="visitNumber">환자번호</param>
        /// <returns></returns>
        public IEnumerable<Route> GetRoutesByVisitNumber(환자구분 patientClass, int year, int visitNumber)
        {
            var query = $@"
                SELECT *
                FROM ROUTE{patientClass.GetAlromexPatientClassString()}{year}
                WHERE WNO = {visitNumber}
            ;";

            var list = QueryFactory.Get<Route>(query, null, null, true);

            // The stamping runs whenever the caller enumerates the returned sequence, not inside
            // this method.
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
        /// <param name="year">년도</param>
        /// <param name="wnos">환자 wno 들</param>
        /// <returns></returns>
        public IEnumerable<Route> GetRoutes(환자구분 patientClass, int year, int[] wnos)
        {
            // An empty wnos array puts NullString in the IN list instead of leaving it empty; for
            // example, {3, 7} becomes WNO IN (3,7). A null array throws NullReferenceException at
            // Length.
            var query = $@"
SELECT *
FROM ROUTE{patientClass.GetAlromexPatientClassString()}{year}
WHERE WNO IN ({(wnos.Length > 0 ? string.Join(",", wnos) : NullString)})
;
";
            var list = QueryFactory.Get<Route>(query, null, null, true);

            return list.Select(r =>
            {
                r.Year = year;
                r.PatientClass = patientClass;

                return r;
            });
        }
        #endregion

        #region Async Method
        /// <summary>
        /// 년도별 경로 목록 조회
        /// </summary>
        /// <param name="patientClass">환자구분</param>
        /// <param name="year">년도</param>
        /// <param name="routeId">경로아이디</param>
        /// <returns></returns>
        public async Task<Route> GetRouteAsync(환자구분 patientClass, int year, int routeId)
        {
            var query = $@"
SELECT *
FROM ROUTE{patientClass.GetAlromexPatientClassString()}{year}
WHERE ROUTEID = {routeId}
";
            // Returns the first row matching routeId, stamped, or null when there is none.
            var list = await QueryFactory.GetAsync<Route>(query);

            return list.Select(r =>
            {
                r.Year = year;
                r.PatientClass = patientClass;

                return r;
            }).FirstOrDefault();
        }

        /// <summary>
        /// 경로 수정
        /// </summary>
        /// <param name="patientClass">환자구분</param>
        /// <param name="route">경로정보</param>
        /// <returns></returns>
        public async Task<int> UpdateRouteAsync(환자구분 patientClass, Route route)
        {
            // Checked first because route.Year and route.RouteId are read while the SQL is built.
            if (route == null)
            {
                throw new ArgumentNullException($"Invalid Parameter route : null");
            }

            // The table comes from route.Year, so the route has to carry the year that the read
            // methods stamp. Only WAITSTATUS is changed.
            var query = $@"
UPDATE ROUTE{patientClass.GetAlromexPatientClassString()}{route.Year}
SET 
    WAITSTATUS = {route.WaitStatus.QuotedString()}
WHERE ROUTEID = {route.RouteId.QuotedString()}
";

            // Returns whatever QueryFactory.ExecuteAsync reports for the statement.
            return await QueryFactory.ExecuteAsync(query);
        }

        /// <summary>
        /// 년월일로 경로 목록 조회
        /// </summary>
        /// <param name="patientClass">환자구분</param>
        /// <param name="from">검색시작일</param>
        /// <param name="to">검색종료일</param>
        /// <returns></returns>
        public async Task<IEnumerable<Route>> GetRoutesAsync(환자구분 patientClass,
                                                                                     DateTime from, DateTime to)
        {
            // The doubled braces leave a literal {0} in the interpolated text, which string.Format
            // fills with each year. The same JSDATE range is applied to every year's table; for
            // example, 2018-12-20 to 2019-01-10 queries the 2018 and the 2019 tables.
            var queryFormat = $@"
SELECT *
FROM ROUTE{patientClass.GetAlromexPatientClassString()}{{0}}
WHERE JSDATE BETWEEN {from.QuotedString(false)} AND {to.QuotedString(false)}
;";
            var routeList = new List<Route>();

            // 조회 시작 년도부터 ~ 조회하는 년도 만큼 루핑..
            for (var year = from.Year; year <= to.Year; year++)
            {
                // This per-iteration copy is what the lambda captures. AddRange enumerates the
                // lazy Select immediately, so each route is stamped with the year of the table it
                // came from.
                var currentYear = year;

                // Years are queried one after another, each awaited before the next begins.
                var routes = await QueryFactory.GetAsync<Route>(string.Format(queryFormat, year));
                var list = routes.Select(route =>
                {
                    route.Year = currentYear;
                    route.PatientClass = patientClass;
                    return route;
                });
                routeList.AddRange(list);
            }

            return routeList;
        }

        /// <summary>
        /// 년월일로 경로 목록 조회
        /// </summary>
        /// <param name="patientClass">환자구분</param>
        /// <param name="progId">프로그램 구분</param>
        /// <param name="destStat">대기상태</param>
        /// <param name="from">검색시작일</param>
        /// <param name="to">검색종료일</param>
        /// <returns></returns>
        public async Task<IEnumerable<Route>> GetRoutesAsync(환자구분 patientClass, 프로그램구분 progId, 
                                                                                     대기상태 destStat, DateTime from, DateTime to)
        {
            // Adds PROGID and DESTSTAT filters using the enum values as integers; otherwise the
            // per-year loop works like the overload above.
            var queryFormat = $@"
SELECT *
FROM ROUTE{patientClass.GetAlromexPatientClassString()}{{0}}
WHERE JSDATE BETWEEN {from.QuotedString(false)} AND {to.QuotedString(false)}
AND PROGID = {((int)progId).QuotedString()}
AND DESTSTAT = {((int)destStat).QuotedString()}
;";
            var routeList = new List<Route>();

            // 조회 시작 년도부터 ~ 조회하는 년도 만큼 루핑..
            for (var year = from.Year; year <= to.Year; year++)
            {
                var currentYear = year;

                var routes = await QueryFactory.GetAsync<Route>(string.Format(queryFormat, year));
                var list = routes.Select(route =>
                {
                    route.Year = currentYear;
                    route.PatientClass = patientClass;
                    return route;
                });
                routeList.AddRange(list);
            }

            return routeList;
        }
        #endregion
    }
}
