/*
 * Builds a list of visit rows for one chart number and year from two per-year table sets,
 * JSO{year} and JSI{year}, joined with SQL UNION, and runs it through QueryFactory. Outpatient
 * rows carry PatientClass 1 and billing figures from TSUNABO{year}. Inpatient rows carry
 * PatientClass 0, admission data from ADM and zeros for billing. Both halves attach SHTMEMO from a
 * per-year memo table matched on chart number, JSDATE's month and a YOYANGNUM that equals the
 * argument, is null or is empty. The date-range overload repeats the per-year query for each
 * calendar year and filters by JsDate.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository;
using Alromex.Framework.Common.Global.Util;
using Alromex.Framework.Dao.Dapper.Factory;

namespace Alromex.Framework.Dao.Dapper.Repository
{
    public class InDateDao : IInDateDao
    {
        /// <summary>
        /// The year is spliced both into the table names and in as a literal YEAR column, so one
        /// call reads one year's tables only.
        /// </summary>
        public IEnumerable<InDate> GetInDateList(string cno, string yoyangnum, int year)
        {
            // The LEFT joins keep a visit even without a TSUNABO or memo row, and those columns
            // then come back null. Null or empty YOYANGNUM memo rows match any yoyangnum argument,
            // so a visit with several matching memo rows appears once per match.
            string outpatientQuery = $@"
                SELECT 
                  {year} AS YEAR,
                  KTFLAG, 
                  JSTIME, 
                  JCOLOR, 
                  JTUDAYS, 
                  BTUDAYS, 
                  BUNUPCODE, 
                  1 AS PatientClass, 
                  JS.WNO, 
                  JSDATE, 
                  JINTIME, 
                  CHOJAE, 
                  JUYAKONG, 
                  JJGUBUN, 
                  SHUT, 
                  DOCTORUID, 
                  JSUID, 
                  UDEPT, 
                  JRRESULT, 
                  BCG, 
                  PHENOM, 
                  PHENOMRTF, 
                  SUBJECT, 
                  NULL AS ADMNO, 
                  NULL AS IWDATE, 
                  TS.ORDERPRI2 AS DSPBONBUDAM, 
                  TS.CHUNGGU AS DSPCHUNGGU, 
                  TS.TOTJINRYOBI AS TOTJINRYOBI,
                  TRMM.SHTMEMO 
                FROM 
                  JSO{year} JS 
                LEFT OUTER JOIN TSUNABO{year} TS 
                  ON JS.WNO = TS.WNO 
                LEFT OUTER JOIN TRMMO{year} TRMM 
                  ON (JS.CNO = TRMM.CNO) 
                  AND (MONTH(JS.JSDATE) = TRMM.JINMONTH) 
                  AND ( 
	                (TRMM.YOYANGNUM = {yoyangnum.QuotedString()}) 
	                OR (TRMM.YOYANGNUM IS NULL) 
	                OR (TRMM.YOYANGNUM = '') 
                  ) 
                WHERE 
                  JS.CNO = {cno.QuotedString()}
            ";

            // UNION pairs columns by position, so this list must keep the outpatient half's order.
            // NULL, empty-string and zero placeholders fill the columns that only outpatient
            // tables have. The INNER JOIN drops visits whose ADMNO has no ADM row.
            string inpatientQuery = $@"
                SELECT  
                  {year} AS YEAR,
                  KTFLAG, 
                  NULL AS JSTIME, 
                  JCOLOR, 
                  JTUDAYS, 
                  BTUDAYS, 
                  BUNUPCODE, 
                  0 AS PatientClass, 
                  WNO, 
                  JSDATE, 
                  JINTIME, 
                  NULL AS CHOJAE, 
                  NULL AS JUYAKONG, 
                  NULL AS JJGUBUN, 
                  SHUT, 
                  JS.DOCTORUID, 
                  '' AS JSUID, 
                  UDEPT, 
                  JRRESULT, 
                  NULL AS BCG, 
                  PHENOM, 
                  PHENOMRTF, 
                  SUBJECT, 
                  A.ADMNO, 
                  A.IWDATE, 
                  0 AS DSPBONBUDAM, 
                  0 AS DSPCHUNGGU, 
                  0 AS TOTJINRYOBI,
                  TRMM.SHTMEMO         
                FROM 
                  JSI{year} JS 
                INNER JOIN ADM A 
                  ON A.ADMNO = JS.ADMNO 
                LEFT OUTER JOIN TRMMI{year} TRMM 
                  ON (JS.CNO = TRMM.CNO) 
                  AND (MONTH(JS.JSDATE) = TRMM.JINMONTH) 
                  AND ( 
                       (TRMM.YOYANGNUM = {yoyangnum.QuotedString()}) 
                       OR (TRMM.YOYANGNUM IS NULL) 
                       OR (TRMM.YOYANGNUM = '') 
                  ) 
                WHERE 
                  JS.CNO = {cno.QuotedString()}
            ";

            // UNION removes rows identical in every column. PatientClass always differs between
            // the halves, so only duplicates inside one half collapse.
            return QueryFactory.Get<InDate>($@"{outpatientQuery} UNION {inpatientQuery}");
        }

        /// <summary>
        /// Issues one query per year from begin.Year to end.Year inclusive. For example, begin in
        /// year Y and end in Y+1 gives two queries, filtered afterwards. If begin's year is later
        /// than end's, the loop never runs and the list is empty.
        /// </summary>
        public IEnumerable<InDate> GetInDateList(string cno, string yoyangnum, DateTime begin, DateTime end)
        {
            // Results are appended year by year, so rows come out grouped by ascending year, with
            // each year's rows in database order.
            var dates = new List<InDate>();
            for (var year = begin.Year; year <= end.Year; year++)
            {
                var result = GetInDateList(cno, yoyangnum, year);
                // Time of day on begin and end is dropped before comparing, and both bounds are
                // inclusive.
                dates.AddRange(result.Where(date => date.JsDate >= begin.Date && date.JsDate <= end.Date));
            }
            return dates;
        }
    }
}
