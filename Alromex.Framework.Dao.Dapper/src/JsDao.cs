/*
 * Reads and updates JS records that are split into one table per patient class and per year. A
 * table's name is "JS", then the string GlobalUtil.GetAlromexPatientClassString returns for the
 * class, then the year. Methods that span a date range build the SQL once with a {0} placeholder
 * and fill in each year through string.Format, merging the rows. Each returned Js gets its Year
 * and PatientClass set from the arguments used to pick its table. Updates locate a row by WNO in
 * the table for the given year.
 */
using Alromex.Framework.Dao.Dapper.Factory;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Alromex.Framework.Common.Global.Constant;
using Alromex.Framework.Common.Global.Enums;
using Alromex.Framework.Common.Global.Util;

namespace Alromex.Framework.Dao.Dapper.Repository
{
    public class JsDao : IJsDao
    {
        /// <summary>
        /// Month and day bounds used to turn a bare year into a full-year date range and to find
        /// the first day of a month.
        /// </summary>
        private const int January = 1;
        private const int December = 12;
        private const int FirstDayOfMonth = 1;
        private const int LastDayOfMonth = 31;

        /// <summary>
        /// Reads one visit from the class's table for the given year. Returns null if WNO has no
        /// row; SingleOrDefault throws if it has several.
        /// </summary>
        public Js GetJs(환자구분 patientClass, int year, int visitNumber)
        {
            var query = $@"
SELECT *
FROM JS{GlobalUtil.GetAlromexPatientClassString(patientClass)}{year}
WHERE WNO = {visitNumber}
;";
            var jsList = QueryFactory.Get<Js>(query);
            var js = jsList.Select(js =>
            {
                js.Year = year;
                js.PatientClass = patientClass;
                return js;
            }).SingleOrDefault();

            return js;
        }

        public IEnumerable<Js> GetJses(환자구분 patientClass, int year, int[] visitNumbers)
        {
            // An empty visitNumbers array puts Constants.Literals.NullString inside IN (...) in
            // place of a list, since an empty IN () is not valid SQL. For example, {3, 7} gives
            // WNO IN (3,7).
            var query = $@"
SELECT *
FROM JS{GlobalUtil.GetAlromexPatientClassString(patientClass)}{year}
WHERE WNO IN ({(visitNumbers.Length != 0 ? string.Join(",", visitNumbers) : Constants.Literals.NullString)})
;
";

            var jsList = QueryFactory.Get<Js>(query);
            // Select is deferred, so Year and PatientClass are assigned when the caller enumerates
            // the result, and assigned again on each re-enumeration.
            var jses = jsList.Select(js =>
            {
                js.Year = year;
                js.PatientClass = patientClass;
                return js;
            });

            return jses;
        }

        /// <summary>
        /// Searches each yearly table from the current year back to startDate's year, newest first,
        /// with endDate fixed to now. If startDate falls in a year after the current one, no query
        /// runs and the result is an empty list.
        /// </summary>
        public IEnumerable<Js> GetJses(환자구분 patientClass, string[] cnoList, DateTime startDate)
        {
            var endDate = DateTime.Now;
            var query = $@"
SELECT *
FROM JS{GlobalUtil.GetAlromexPatientClassString(patientClass)}{{0}}
WHERE JSDATE BETWEEN {GlobalUtil.QuotedString(startDate, false)} AND {GlobalUtil.QuotedString(endDate, false)}
AND CNO IN ({(cnoList.Length != 0 ? string.Join(",", cnoList.Select(GlobalUtil.QuotedString)) : Constants.Literals.NullString)})
;";

            var jsList = new List<Js>();
            for (var currentYear = endDate.Year; currentYear >= startDate.Year; currentYear--)
            {
                // Copy of the loop counter used by the projection. AddRange enumerates the rows
                // straight away, so each row is stamped with the year of the table it was read
                // from.
                var year = currentYear;
                var items = QueryFactory.Get<Js>(string.Format(query, currentYear)).Select(js =>
                {
                    js.Year = year;
                    js.PatientClass = patientClass;
                    return js;
                });

                jsList.AddRange(items);
            }
            return jsList;
        }

        public IEnumerable<Js> GetJsList(환자구분 patientClass, int year)
        {
            // For example, year 2023 becomes the range 2023-01-01 to 2023-12-31, and only the 2023
            // table is queried.
            return GetJsList(patientClass, new DateTime(year, January, FirstDayOfMonth), new DateTime(year, December, LastDayOfMonth));
        }

        /// <summary>
        /// Walks the years upward from begin to end. A range from 2022-11-01 to 2024-02-10 queries
        /// the 2022, 2023 and 2024 tables, each with the same date bounds, and returns the oldest
        /// table's rows first. An end year before begin's year queries nothing.
        /// </summary>
        public IEnumerable<Js> GetJsList(환자구분 patientClass, DateTime begin, DateTime end)
        {
            var query = $@"
SELECT *
FROM JS{GlobalUtil.GetAlromexPatientClassString(patientClass)}{{0}}
WHERE JSDATE BETWEEN {GlobalUtil.QuotedString(begin, false)} AND {GlobalUtil.QuotedString(end, false)}
;";

            var jsList = new List<Js>();
            for (var currentYear = begin.Year; currentYear <= end.Year; currentYear++)
            {
                var year = currentYear;
                var items = QueryFactory.Get<Js>(string.Format(query, currentYear)).Select(js =>
                {
                    js.Year = year;
                    js.PatientClass = patientClass;
                    return js;
                });

                jsList.AddRange(items);
            }

            return jsList;
        }

        public async Task<IEnumerable<Js>> GetJsListAsync(환자구분 patientClass, DateTime begin, DateTime end)
        {
            var queryFormat = $@"
SELECT *
FROM JS{GlobalUtil.GetAlromexPatientClassString(patientClass)}{{0}}
WHERE JSDATE BETWEEN {GlobalUtil.QuotedString(begin, false)} AND {GlobalUtil.QuotedString(end, false)}
;";

            var jsList = new List<Js>();
            for (var currentYear = begin.Year; currentYear <= end.Year; currentYear++)
            {
                var year = currentYear;
                var items = (await QueryFactory.GetAsync<Js>(string.Format(queryFormat, currentYear))).Select(js =>
                {
                    js.Year = year;
                    js.PatientClass = patientClass;
                    return js;
                });

                jsList.AddRange(items);
            }

            return jsList;
        }

        /// <summary>
        /// Stops at the first year, going back from now, whose table holds a row for the patient in
        /// the range. Within that table, ORDER BY JSDATE DESC makes FirstOrDefault the latest
        /// visit. Returns null when no year back to startDate's year has one.
        /// </summary>
        public async Task<Js> GetRecentJsAsync(환자구분 patientClass, string patientNumber, DateTime startDate)
        {
            var endDate = DateTime.Now;
            var queryFormat = $@"
SELECT *
FROM JS{GlobalUtil.GetAlromexPatientClassString(patientClass)}{{0}}
WHERE JSDATE BETWEEN {GlobalUtil.QuotedString(startDate, false)} AND {GlobalUtil.QuotedString(endDate, false)}
AND CNO = {GlobalUtil.QuotedString(patientNumber)}
ORDER BY JSDATE DESC
;";

            for (var currentYear = endDate.Year; currentYear >= startDate.Year; currentYear--)
            {
                var year = currentYear;
                var js = (await QueryFactory.GetAsync<Js>(string.Format(queryFormat, currentYear)))
                    .Select(js =>
                    {
                        js.Year = year;
                        js.PatientClass = patientClass;
                        return js;
                    }).FirstOrDefault();
                if (js is not null)
                {
                    return js;
                }
            }

            return null;
        }

        public IEnumerable<Js> GetJsList(환자구분 patientClass, string patientNumber, DateTime begin, DateTime end)
        {
            var query = $@"
SELECT *
FROM JS{GlobalUtil.GetAlromexPatientClassString(patientClass)}{{0}}
WHERE JSDATE BETWEEN {GlobalUtil.QuotedString(begin, false)} AND {GlobalUtil.QuotedString(end, false)}
AND CNO = {GlobalUtil.QuotedString(patientNumber)}
;";

            var jsList = new List<Js>();
            for (var currentYear = begin.Year; currentYear <= end.Year; currentYear++)
            {
                var year = currentYear;
                var items = QueryFactory.Get<Js>(string.Format(query, currentYear)).Select(js =>
                {
                    js.Year = year;
                    js.PatientClass = patientClass;
                    return js;
                });

                jsList.AddRange(items);
            }

            return jsList;
        }

        /// <summary>
        /// Unlike the date-range overload, this reads every row for the patient in a single year's
        /// table, with no date filter.
        /// </summary>
        public IEnumerable<Js> GetJsList(환자구분 patientClass, string patientNumber, int year)
        {
            var query = $@"
                SELECT *
                FROM JS{GlobalUtil.GetAlromexPatientClassString(patientClass)}{year}
                WHERE CNO = {GlobalUtil.QuotedString(patientNumber)}
            ;";

            var jsList = QueryFactory.Get<Js>(query);
            var jses = jsList.Select(js =>
            {
                js.Year = year;
                js.PatientClass = patientClass;
                return js;
            });

            return jses;
        }

        /// <summary>
        /// The table year comes from selectDate, and the row must match both WNO and that exact
        /// JSDATE.
        /// </summary>
        public Js GetJsByDate(환자구분 patientClass, int wno, DateTime selectDate)
        {
            var query = $@"
                SELECT *
                FROM JS{GlobalUtil.GetAlromexPatientClassString(patientClass)}{selectDate.Year}
                WHERE WNO = {GlobalUtil.QuotedString(wno)}
                AND JSDATE = {GlobalUtil.QuotedString(selectDate, false)}
                ;";

            var js = QueryFactory.Get<Js>(query).Select(js =>
            {
                js.Year = selectDate.Year;
                js.PatientClass = patientClass;
                return js;
            }).SingleOrDefault();

            return js;
        }

        /// <summary>
        /// Counts rows in the JSO table for selectDate's year, from the first of its month through
        /// selectDate, using the fixed BCG, UDEPT and TBJINRYO filters and the given doctor. For
        /// example, 2024-05-17 counts 2024-05-01 through 2024-05-17 in JSO2024. Returns 0 if the
        /// query yields no row.
        /// </summary>
        public int GetPatientCount(DateTime selectDate, string doctorId)
        {
            var query = $@"
SELECT COUNT(*)
FROM JSO{selectDate.Year}
WHERE JSDATE >= {GlobalUtil.QuotedString(new DateTime(selectDate.Year, selectDate.Month, FirstDayOfMonth), false)}
AND JSDATE <= {GlobalUtil.QuotedString(selectDate.Date, false)}
AND BCG = 1
AND ( UDEPT = 1 OR UDEPT = 2 )
AND TBJINRYO <> 2
AND DOCTORUID = {GlobalUtil.QuotedString(doctorId)}
;";

            var count = QueryFactory.Get<int>(query).FirstOrDefault();

            return count;
        }

        /// <summary>
        /// Writes the plain text through QuotedString and the RTF text through QuotedStringRtf. The
        /// table year is taken from encounterDate, so it must be in the same year as the visit.
        /// Returns Execute's count.
        /// </summary>
        public int SaveSymptomMemo(환자구분 patientClass, int visitNumber, DateTime encounterDate, string text, string rtfText)
        {
            var query = $@"
                UPDATE JS{GlobalUtil.GetAlromexPatientClassString(patientClass)}{encounterDate.Year}
                SET Phenom = {GlobalUtil.QuotedString(text)}
                  , PhenomRtf = {GlobalUtil.QuotedStringRtf(rtfText)}
                WHERE WNO = {GlobalUtil.QuotedString(visitNumber)};
            ";
            var result = QueryFactory.Execute(query);

            return result;
        }

        /// <summary>
        /// The SQL is assembled in three pieces: three SET columns for every class, five more only
        /// for 외래, and the WHERE clause last. Any new column must therefore be appended before the
        /// WHERE line. The table year comes from js.JsDate rather than from a separate argument.
        /// </summary>
        public int SaveEncounterInfo(환자구분 patientClass, Js js)
        {
            var query = $@"
                UPDATE JS{GlobalUtil.GetAlromexPatientClassString(patientClass)}{js.JsDate.Year}
                SET JinTime = {GlobalUtil.QuotedString(js.JinTime)}
                  , DoctorUid = {GlobalUtil.QuotedString(js.DoctorUid)}
                  , TbJinryo = {GlobalUtil.QuotedString(js.TbJinryo)}
            ";

            if (patientClass == 환자구분.외래)
            {
                query += $@"
                  , JsTime = {GlobalUtil.QuotedString(js.JsTime)}
                  , Subject = {GlobalUtil.QuotedString(js.Subject)}
                  , JuYaKong = {GlobalUtil.QuotedString(js.JuYaKong)}
                  , ChoJae = {GlobalUtil.QuotedString(js.ChoJae)}
                  , JrResult = {GlobalUtil.QuotedString(js.JrResult)}
                ";
            }

            query += $"WHERE WNO = {GlobalUtil.QuotedString(js.Wno)}; ";

            var result = QueryFactory.Execute(query);

            return result;
        }

        public int SaveInsuranceInfo(
            환자구분 patientClass, 
            DateTime encounterDate, 
            int visitNumber, 
            string flag, 
            string dataSet)
        {
            // Sets DISREG and ISDISREGDATA for one visit in the table for encounterDate's year,
            // and returns Execute's count.
            var query = $@"
                UPDATE JS{GlobalUtil.GetAlromexPatientClassString(patientClass)}{encounterDate.Year}
                SET DISREG  = {GlobalUtil.QuotedString(flag)}
                  , ISDISREGDATA  = {GlobalUtil.QuotedString(dataSet)}
                WHERE WNO = {GlobalUtil.QuotedString(visitNumber)};
            ";
            var result = QueryFactory.Execute(query);

            return result;
        }
    }
}
