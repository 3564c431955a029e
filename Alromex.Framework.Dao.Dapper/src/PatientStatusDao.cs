/*
 * Builds and runs the SQL for several patient lists, all mapped to PatientStatus: waiting patients
 * (desk and media board), scheduled patients, treated patients, and all out- or in-patients of a
 * day. The public methods turn option flags into booleans, then join string fragments from the
 * private helpers into one statement. The select, join, where and order fragments must be built
 * from the same flags, because each fragment refers to the O2O_RE, O2O_RS and RETC aliases that
 * only the matching join fragment defines. Per-year tables are named by appending date.Year, so
 * the date picks the table as well as the filter.
 */
using Dapper;
using System;
using System.Collections.Generic;
using System.Linq;
using Alromex.Framework.Common.Global.Constant;
using Alromex.Framework.Common.Global.Util;
using Alromex.Framework.Dao.DataBase;
using Alromex.Framework.Dao.Dapper.Factory;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository;

namespace Alromex.Framework.Dao.Dapper.Repository
{
    public class PatientStatusDao : IPatientStatusDao
    {
        /// <summary>
        /// Assembles the waiting-list query in this order: select list plus joins, then WHERE, then
        /// ORDER BY. A null options leaves every flag false, so only the plain columns and filters
        /// are used.
        /// </summary>
        public IEnumerable<PatientStatus> GetPatientWaitingByDate(DateTime date, string ip, Dictionary<string, bool> options, bool isByYear, string patientNumber, int visitNumber)
        {
            //OPTION 설정
            var isUseDdocdoc = options != null && options[Constants.FOptionKeys.IsUseDdocdoc];
            // A non-null options that lacks any of these keys makes the Dictionary indexer throw
            // KeyNotFoundException.
            var isUseReservation = options != null && options[Constants.FOptionKeys.IsUseDdocdocRsv];
            var isUseWaitPatientOrder = options != null && options[Constants.FOptionKeys.IsUseWaitPatientOrder];            
            var isWaitPatientShare = options != null && options[Constants.FOptionKeys.IsWaitPatientShare];
            var isTouchPaEnd = options != null && options[Constants.FOptionKeys.IsTouchPaEnd];
            var ddocdocAuRunningPc = options != null && options[Constants.FOptionKeys.DdocdocAuRunningPc];            
            var ddocdocKiosk = options != null && options[Constants.FOptionKeys.IsUseDdocdocKiosk];
            var ddocdocSelfdesk = options != null && options[Constants.FOptionKeys.IsUseDdocdocSelfdesk];
            
            // For example, IsUseDdocdoc true with DdocdocAuRunningPc false gives false, unless
            // kiosk or self-desk is on; either of those alone gives true.
            var isUseMobileReceiptSystem = (isUseDdocdoc && ddocdocAuRunningPc) || ddocdocKiosk || ddocdocSelfdesk;
            // This runs a catalog query on every call to decide whether VISITTYPE columns may be
            // selected.
            var isDdocdocNewestVersion = IsDdodocNewestVersion();


            // The select and join fragments get the same two flags; selecting O2O_RE or O2O_RS
            // columns without the matching LEFT JOIN would reference an undefined alias.
            var ao2OSelectClause = GetAo2OSelectClause(isUseMobileReceiptSystem, isUseReservation, isDdocdocNewestVersion);
            var ao2OWhereClause = GetAo2OWhereClause(isUseMobileReceiptSystem, isUseReservation);
            var ao2OTableJoinClause = GetAo2OTableJoinClause(isUseMobileReceiptSystem, isUseReservation, date);
            // ao2OWhereClause is passed in and embedded, so it must be built from the same flags
            // as the join.
            var whereQuery = GetPatientWaitingByDateWhereQuery(date, isWaitPatientShare, ao2OWhereClause, ip, isByYear, patientNumber, visitNumber);
            // isUseWaitPatientOrder is passed both here and to GetPatientWaitingQuery, because the
            // ORDER BY then names RETC, which only that query variant joins.
            var orderByQuery = GetPatientWaitingByDateOrderByQuery(isUseWaitPatientOrder, isTouchPaEnd);

            var sqlSelectClause = GetPatientWaitingQuery(isUseWaitPatientOrder, date, ao2OSelectClause, ao2OTableJoinClause) + whereQuery + orderByQuery;
            
            return QueryFactory.Get<PatientStatus>(sqlSelectClause);
        }

        //미디어보드에서도 사용하는것임으로 ip 검색을 안한다.
        public IEnumerable<PatientStatus> GetPatientWaitingByDateForMedia(DateTime date, Dictionary<string, bool> options)
        {
            //OPTION 설정
            var isUseDdocdoc = options != null && options[Constants.FOptionKeys.IsUseDdocdoc];
            var isUseReservation = options != null && options[Constants.FOptionKeys.IsUseDdocdocRsv];
            var isUseWaitPatientOrder = options != null && options[Constants.FOptionKeys.IsUseWaitPatientOrder];
            var ddocdocAuRunningPc = options != null && options[Constants.FOptionKeys.DdocdocAuRunningPc];
            var ddocdocKiosk = options != null && options[Constants.FOptionKeys.IsUseDdocdocKiosk];
            var ddocdocSelfdesk = options != null && options[Constants.FOptionKeys.IsUseDdocdocSelfdesk];
            
            // This flag only affects the media WHERE fragment: when set, waiting rows with a
            // joined status above 0 are shown as well.
            var isMediaShowMobileWaitPatient = options != null && options[Constants.FOptionKeys.IsUseMobileMarkOnMedia];//미디어보드 모바일 표시 허용

            var isUseMobileReceiptSystem = (isUseDdocdoc && ddocdocAuRunningPc) || ddocdocKiosk || ddocdocSelfdesk;
            var isDdocdocNewestVersion = IsDdodocNewestVersion();


            var ao2OSelectClause = GetAo2OSelectClause(isUseMobileReceiptSystem, isUseReservation, isDdocdocNewestVersion);
            // Unlike the desk list, there is no ip, patient or visit filter, and the status filter
            // comes from the media-specific helper.
            var ao2OWhereClause = GetAo2OForMediaWhereClause(isUseMobileReceiptSystem, isUseReservation, isMediaShowMobileWaitPatient);
            var ao2OTableJoinClause = GetAo2OTableJoinClause(isUseMobileReceiptSystem, isUseReservation, date);
            var whereQuery = GetPatientWaitingByDateForMediaWhereQuery(date, ao2OWhereClause);
            // The media ordering names RETC.USERWAIT only under isUseWaitPatientOrder, which is
            // the same flag that makes GetPatientWaitingQuery join RETC.
            var orderByQuery = GetPatientWaitingByDateForMediaOrderByQuery(isUseWaitPatientOrder);

            var sqlSelectClause = GetPatientWaitingQuery(isUseWaitPatientOrder, date, ao2OSelectClause, ao2OTableJoinClause) + whereQuery + orderByQuery;

            return QueryFactory.Get<PatientStatus>(sqlSelectClause);
        }

        /// <summary>
        /// Lists SCHED rows of the given date with SCHECK = 0, ordered by STIME, with patient
        /// details joined by CNO.
        /// </summary>
        public IEnumerable<PatientStatus> GetPatientReservationByDate(Dictionary<string, bool> options, DateTime date)
        {
            //OPTION 설정
            var isUseReservation = options != null && options[Constants.FOptionKeys.IsUseDdocdocRsv];

            var o2OTableJoinClause = string.Empty;
            var o2OKeyClause = string.Empty;
            if (isUseReservation)
            {
                // The JKEY column exists only when this branch runs. Rows without a matching
                // DDOCDOCRSV entry get '' instead of NULL.
                o2OKeyClause = ", coalesce(O2O.JKEY, '') AS JKEY";
                // The reservation row is matched on CNO, SDATE and STIME together, not on WNO as
                // in the other joins.
                o2OTableJoinClause = "LEFT OUTER JOIN (SELECT RKEY AS JKEY, CNO, SDATE, STIME FROM DDOCDOCRSV) AS O2O ON S.CNO = O2O.CNO AND S.SDATE = O2O.SDATE AND S.STIME = O2O.STIME";
            }

            return QueryFactory.Get<PatientStatus>($@"
                SELECT  {date.Year} AS YEAR, 1 AS PatientClass
                    , S.CNO, S.PATIENT, S.JINRYOSIL, S.SDATE AS JSDATE, S.STIME , S.SMEMO AS SSMEMO
	                , P.BIRTHDAY, P.GENDER, P.SMEMO, P.UDEPT, P.LASTVISIT
	                , P1.STARTDATE, P1.CHRONIC {o2OKeyClause}
                FROM SCHED AS S
                INNER JOIN PATIENT AS P
                ON S.CNO = P.CNO
                INNER JOIN PATIENT1 AS P1
                ON P.CNO = P1.CNO
                {o2OTableJoinClause}
                WHERE S.SDATE = {date.QuotedString(false)}
                AND S.SCHECK = 0
                ORDER BY S.STIME ASC
                ;
            ");
        }

        /// <summary>
        /// Lists treated visits: ROUTEO rows with PROGID 1 and DESTSTAT 1 or 3, ordered by JINTIME,
        /// with RECVMONEY computed as TSUNABO RECVMONEY plus ALRDRCPT.
        /// </summary>
        public IEnumerable<PatientStatus> GetPatientTreatedByDate(DateTime date, string userId, Dictionary<string, bool> options, bool isByYear, string patientNumber, int visitNumber)
        {
            var isWaitPatientShare = options != null && options[Constants.FOptionKeys.IsWaitPatientShare];
            var isUseDdocdoc = options != null && options[Constants.FOptionKeys.IsUseDdocdoc];
            var isUseDdocdocRsv = options != null && options[Constants.FOptionKeys.IsUseDdocdocRsv];
            var ddocdocAuRunningPc = options != null && options[Constants.FOptionKeys.DdocdocAuRunningPc];
            var ddocdocKiosk = options != null && options[Constants.FOptionKeys.IsUseDdocdocKiosk];
            var ddocdocSelfdesk = options != null && options[Constants.FOptionKeys.IsUseDdocdocSelfdesk];            
            var isUseMobileReceiptSystem = (isUseDdocdoc && ddocdocAuRunningPc) || ddocdocKiosk || ddocdocSelfdesk;
            
            var doctorClause = string.Empty;
            // Without shared waiting, only visits whose JSO DOCTORUID equals userId are returned.
            if (!isWaitPatientShare)
            {
                doctorClause = $"AND JS.DOCTORUID = {userId.QuotedString()}";
            }

            var dateClause = $"AND JS.JSDATE = {date.QuotedString(false)}";
            // isByYear drops the date filter, so the whole JSO table of date.Year is searched.
            if (isByYear)
            {
                dateClause = string.Empty;
            }

            var searchPatientNumberClause = $"AND P.CNO = {patientNumber.QuotedString()}";
            if (string.IsNullOrEmpty(patientNumber))
            {
                searchPatientNumberClause = string.Empty;
            }

            var searchVisitNumberClause = $"AND R.WNO = {visitNumber}";
            // visitNumber 0 or negative means no visit filter; an empty or null patientNumber
            // likewise removes the CNO filter above.
            if (visitNumber < 1)
            {
                searchVisitNumberClause = string.Empty;
            }

            var selectClause = string.Empty;
            // Each JKEY expression ends with a comma because R2.DESCRIPT follows. When neither
            // option is on, the clause is empty and no JKEY column is returned. With both on, the
            // receipt key wins over the reservation key.
            if (isUseMobileReceiptSystem && isUseDdocdocRsv)
            {
                selectClause = "COALESCE(COALESCE(O2O_RE.JKEY, O2O_RS.RKEY), '') AS JKEY,";
            }
            else if (isUseMobileReceiptSystem)
            {
                selectClause = "COALESCE(O2O_RE.JKEY, '') AS JKEY,";
            }
            else if (isUseDdocdocRsv)
            {
                selectClause = "COALESCE(O2O_RS.RKEY, '') AS JKEY,";
            }

            // R2 is a second ROUTEO row of the same WNO with PROGID 2; its DESCRIPT becomes
            // DESCRIPT3, or NULL when no such row exists.
            return QueryFactory.Get<PatientStatus>($@"
SELECT
    {date.Year} AS YEAR,
    1 AS PatientClass,
        R.*,
    JS.JINTIME,
    JS.JINRYOSIL,
    JS.GUMJIN,
    P.BIRTHDAY, 
    P.LASTVISIT,
    P1.STARTDATE,
    P1.CHRONIC,
    (TS.RECVMONEY + TS.ALRDRCPT) AS RECVMONEY,
    {selectClause}
    R2.DESCRIPT AS DESCRIPT3
FROM PATIENT P
INNER JOIN PATIENT1 P1
    ON P1.CNO = P.CNO
INNER JOIN JSO{date.Year} JS 
    ON JS.CNO = P.CNO
INNER JOIN ROUTEO{date.Year} R
    ON R.WNO = JS.WNO
INNER JOIN TSUNABO{date.Year} TS
    ON TS.WNO = R.WNO
LEFT OUTER JOIN ROUTEO{date.Year} R2
    ON R2.PROGID = 2 AND R2.WNO = R.WNO
{GetDdocdocTableJoinClause(isUseMobileReceiptSystem, isUseDdocdocRsv, date)}
WHERE R.PROGID = 1
    {dateClause}
    {searchVisitNumberClause}
    {searchPatientNumberClause}
    AND (R.DESTSTAT = 1 OR R.DESTSTAT = 3)
    {doctorClause}
    ORDER BY JS.JINTIME
");
        }

        /// <summary>
        /// Returns every ROUTEO row of the date with PatientClass 1. Rows without a JSO match are
        /// dropped, while patient and TSUNABO data are optional.
        /// </summary>
        public IEnumerable<PatientStatus> GetOutPatientByDate(DateTime date)
        {
            return QueryFactory.Get<PatientStatus>($@"
SELECT {date.Year} AS YEAR, 1 AS PatientClass
    , R.*
    , JS.JINTIME
    , JS.JINRYOSIL
    , JS.GUMJIN
    , P.BIRTHDAY, P.LASTVISIT
    , P1.STARTDATE, P1.CHRONIC
    , (TS.RECVMONEY + TS.ALRDRCPT) AS RECVMONEY
FROM ROUTEO{date.Year} R
INNER JOIN DBA.JSO{date.Year} AS JS 
    ON R.WNO = JS.WNO
LEFT OUTER JOIN PATIENT P
    ON R.CNO = P.CNO
LEFT OUTER JOIN PATIENT1 P1
    ON P.CNO = P1.CNO
LEFT OUTER JOIN DBA.TSUNABO{date.Year} AS TS
    ON R.WNO = TS.WNO
WHERE R.JSDATE = {date.QuotedString(false)}
;
");
        }

        /// <summary>
        /// Same shape for ROUTEI with PatientClass 0, and without JSO or TSUNABO data.
        /// </summary>
        public IEnumerable<PatientStatus> GetInPatientByDate(DateTime date)
        {
            return QueryFactory.Get<PatientStatus>($@"
SELECT {date.Year} AS YEAR, 0 AS PatientClass
    , R.*
    , P.BIRTHDAY, P.LASTVISIT
    , P1.STARTDATE, P1.CHRONIC
    FROM ROUTEI{date.Year} R
LEFT OUTER JOIN PATIENT P
    ON R.CNO = P.CNO
LEFT OUTER JOIN PATIENT1 P1
    ON P.CNO = P1.CNO
WHERE R.JSDATE = {date.QuotedString(false)}
;
");
        }        

        /// <summary>
        /// Reports whether DDOCDOCRECEIPT has a VISITTYPE column. The same result also decides
        /// whether O2O_RS.VISITTYPE is selected.
        /// </summary>
        public bool IsDdodocNewestVersion()
        {
            var queryString = @"
SELECT COUNT(*) FROM SYS.SYSTABLE AS A,
SYS.SYSCOLUMN AS B
WHERE A.TABLE_ID = B.TABLE_ID
AND A.TABLE_NAME = 'DDOCDOCRECEIPT'
AND B.COLUMN_NAME = 'VISITTYPE';
";
            // PostgreSQL is queried through information_schema with lower-case names; the other
            // branch uses the SYS.SYSTABLE and SYS.SYSCOLUMN catalogs.
            if (ConnectionStringFactory.UsingPostgreSql)
            {
                queryString = @"
select exists (
	select * from information_schema.columns
	where table_name = 'ddocdocreceipt'
	and column_name = 'visittype'
)";
            }
            var result =  QueryFactory.Get<int>(queryString).FirstOrDefault();

            // A count of 0, or no row at all (FirstOrDefault gives 0), means the column is absent.
            return result != 0;
        }

        #region private

        /// <summary>
        /// 대기환자
        /// </summary>
        /// <param name="isUseWaitPatientOrder"></param>
        /// <param name="date"></param>
        /// <param name="ao2OSelectClause"></param>
        /// <param name="ao2OTableJoinClause"></param>
        /// <returns></returns>
        private string GetPatientWaitingQuery(bool isUseWaitPatientOrder, DateTime date, string ao2OSelectClause, string ao2OTableJoinClause)
        {
            // Without wait ordering, ROUTEOETC is not joined. ao2OSelectClause must therefore
            // start with a comma after JS.CHOJAE, and ao2OTableJoinClause is appended after the
            // ROUTEO join it refers to through R.
            if (!isUseWaitPatientOrder)
            {
                return $@"
SELECT  
    {date.Year} AS YEAR, 
    1 AS PatientClass,
    R.*,  
    P.BIRTHDAY, 
    P.LASTVISIT, 
    P1.STARTDATE, 
    P1.CHRONIC,
    JS.TR09,
    JS.TR10,
    JS.CHOJAE
    {ao2OSelectClause}
FROM PATIENT P
INNER JOIN PATIENT1 P1
    ON P1.CNO = P.CNO
INNER JOIN JSO{date.Year} JS
    ON JS.CNO = P.CNO
INNER JOIN ROUTEO{date.Year} R
    ON R.WNO = JS.WNO
{ao2OTableJoinClause}
";
            }

            // This variant joins ROUTEOETC of the same year on ROUTEID and adds RETC.*, which the
            // wait-order ORDER BY relies on.
            return $@"
SELECT  
    {date.Year} AS YEAR, 
    1 AS PatientClass,
    R.*, 
    RETC.*, 
    P.BIRTHDAY, 
    P.LASTVISIT, 
    P1.STARTDATE, 
    P1.CHRONIC,
    JS.TR09,
    JS.TR10,
    JS.CHOJAE
    {ao2OSelectClause}
FROM PATIENT P
INNER JOIN PATIENT1 P1
    ON P1.CNO = P.CNO
INNER JOIN JSO{date.Year} JS
    ON JS.CNO = P.CNO
INNER JOIN ROUTEO{date.Year} R
    ON R.WNO = JS.WNO
INNER JOIN ROUTEOETC{date.Year} RETC
    ON RETC.ROUTEID = R.ROUTEID
{ao2OTableJoinClause}
";
        }

        /// <summary>
        /// 조인한테이블 Select절 제작
        /// </summary>
        /// <param name="isUseMobileReceiptSystem"></param>
        /// <param name="isUseDdocdocRsv"></param>
        /// <param name="isDdocdocNewestVersion"></param>
        /// <returns></returns>
        private static string GetAo2OSelectClause(bool isUseMobileReceiptSystem, bool isUseDdocdocRsv, bool isDdocdocNewestVersion)
        {
            // When both joins exist, the receipt row takes precedence for every column. For
            // example, a visit with only a reservation row of STATUS 5 gives NEWSTATUS 5, JKEY =
            // RKEY, RECEIPTTYPE 0, MOBILESERVICECODE 2. A visit with neither gives NEWSTATUS 3,
            // ISNEWPATIENT 0, and NULL for the CASE columns.
            if (isUseMobileReceiptSystem && isUseDdocdocRsv)
            {
                return @"      ,COALESCE(O2O_RE.STATUS, COALESCE(O2O_RS.STATUS,3)) AS NEWSTATUS,
        COALESCE(O2O_RE.ISNEWPATIENT, COALESCE(O2O_RS.ISNEWPATIENT,0)) AS ISNEWPATIENT, 
        CASE
                WHEN O2O_RE.WNO IS NOT NULL THEN O2O_RE.JKEY
                WHEN O2O_RS.WNO IS NOT NULL THEN O2O_RS.RKEY
        ELSE NULL
        END AS JKEY,
        CASE
                WHEN O2O_RE.WNO IS NOT NULL THEN O2O_RE.RECEIPTTYPE
                WHEN O2O_RS.WNO IS NOT NULL THEN 0
        ELSE NULL
        END AS RECEIPTTYPE,
        CASE
                WHEN O2O_RE.WNO IS NOT NULL THEN 1
                WHEN O2O_RS.WNO IS NOT NULL THEN 2
        ELSE NULL
        END AS MOBILESERVICECODE,
        " + (isDdocdocNewestVersion ? "        COALESCE(O2O_RE.VISITTYPE, COALESCE(O2O_RS.VISITTYPE,0)) AS VISITTYPE" : "0 AS VISITTYPE");
            }
            
            // With only the receipt join, MOBILESERVICECODE is 1 for matched visits and NULL
            // otherwise. VISITTYPE falls back to 0 when the catalog check fails.
            if (isUseMobileReceiptSystem)
            {
                return @"      ,COALESCE(O2O_RE.STATUS, 3) AS NEWSTATUS,
                        COALESCE(O2O_RE.ISNEWPATIENT, 0) AS ISNEWPATIENT,
                        CASE
                            WHEN O2O_RE.WNO IS NOT NULL THEN O2O_RE.JKEY
                        ELSE NULL
                        END AS JKEY,
                        CASE
                            WHEN O2O_RE.WNO IS NOT NULL THEN O2O_RE.RECEIPTTYPE
                        ELSE NULL
                        END AS RECEIPTTYPE,
                        CASE
                            WHEN O2O_RE.WNO IS NOT NULL THEN 1
                        ELSE NULL
                        END AS MOBILESERVICECODE,
                    " + (isDdocdocNewestVersion ? "        COALESCE(O2O_RE.VISITTYPE, 0) AS VISITTYPE" : "0 AS VISITTYPE") + @"
                    ";
            }
            
            // With only the reservation join, RECEIPTTYPE is always 0 for matched rows and
            // MOBILESERVICECODE is 2.
            if (isUseDdocdocRsv)
            {
                return @"      ,COALESCE(O2O_RS.STATUS,3) AS NEWSTATUS,
                        COALESCE(O2O_RS.ISNEWPATIENT,0) AS ISNEWPATIENT, 
                        CASE
                                WHEN O2O_RS.WNO IS NOT NULL THEN O2O_RS.RKEY
                        ELSE NULL
                        END AS JKEY,
                        CASE
                                WHEN O2O_RS.WNO IS NOT NULL THEN 0
                        ELSE NULL
                        END AS RECEIPTTYPE,
                        CASE
                                WHEN O2O_RS.WNO IS NOT NULL THEN 2
                        ELSE NULL
                        END AS MOBILESERVICECODE,
                        " + (isDdocdocNewestVersion ? "        COALESCE(O2O_RS.VISITTYPE,0) AS VISITTYPE" : "0 AS VISITTYPE");

            }
            
            // With neither option, constant columns keep the result shape the same, so
            // PatientStatus always receives these six fields.
            return ", 0 AS NEWSTATUS, 0 AS ISNEWPATIENT, '' AS JKEY, 0 AS RECEIPTTYPE, 0 AS MOBILESERVICECODE, 0 AS VISITTYPE";                      
        }

        /// <summary>
        /// Keeps a visit when it has no joined row, or the joined row has STATUS 3 or 5 and
        /// ISNEWPATIENT other than 1. Each piece starts with AND because it follows the DESTID or
        /// PROGID condition.
        /// </summary>
        private static string GetAo2OWhereClause(bool isUseMobileReceiptSystem, bool isUseDdocdocRsv)
        {
            var result = string.Empty;
            if (isUseMobileReceiptSystem || isUseDdocdocRsv)
            {
                if (isUseMobileReceiptSystem)
                {
                    result += @"AND (O2O_RE.STATUS IS NULL OR O2O_RE.STATUS IN (3, 5)) AND (O2O_RE.ISNEWPATIENT IS NULL OR O2O_RE.ISNEWPATIENT <> 1)";
                }

                if (isUseDdocdocRsv)
                {
                    result += @"AND (O2O_RS.STATUS IS NULL OR O2O_RS.STATUS IN(3, 5)) AND (O2O_RS.ISNEWPATIENT IS NULL OR O2O_RS.ISNEWPATIENT <> 1)";
                }
            }

            return result;
        }

        /// <summary>
        /// For the media board, a visit with a joined row is hidden unless isUseMobileMarkOnMedia
        /// is set. For example, a receipt row with STATUS 2 is shown only with the flag; a visit
        /// without a joined row is always shown.
        /// </summary>
        private static string GetAo2OForMediaWhereClause(bool isUseMobileReceiptSystem, bool isUseDdocdocRsv, bool isUseMobileMarkOnMedia)
        {
            var result = string.Empty;
            if (isUseMobileReceiptSystem || isUseDdocdocRsv)
            {                
                //모바일접수일 경우
                if (isUseMobileReceiptSystem)
                {
                    result += $@"AND (O2O_RE.STATUS IS NULL {(isUseMobileMarkOnMedia ? " OR O2O_RE.STATUS > 0 " : string.Empty)})";
                }

                //온라인예약
                if (isUseDdocdocRsv)
                {
                    result += $@"AND (O2O_RS.STATUS IS NULL {(isUseMobileMarkOnMedia ? " OR O2O_RS.STATUS > 0 " : string.Empty)})";
                }
            }

            return result;
        }

        /// <summary>
        /// Both joins match on WNO and JSYEAR of the request year, so a visit number from another
        /// year cannot match.
        /// </summary>
        private static string GetAo2OTableJoinClause(bool isUseMobileReceiptSystem, bool isUseDdocdocRsv, DateTime date)
        {
            var result = string.Empty;
            if (isUseMobileReceiptSystem)
            {
                result += @"LEFT OUTER JOIN DDOCDOCRECEIPT O2O_RE
                    ON O2O_RE.WNO = R.WNO
                    AND O2O_RE.JSYEAR = " + date.Year.QuotedString();
            }

            if (isUseDdocdocRsv)
            {
                result += $@"LEFT OUTER JOIN DDOCDOCRSV O2O_RS
                    ON O2O_RS.WNO = R.WNO
                    AND O2O_RS.JSYEAR = {date.Year}";
            }

            return result;
        }

        /// <summary>
        /// Same joins as GetAo2OTableJoinClause; used by the treated-patient query, whose R alias
        /// is also ROUTEO of date.Year.
        /// </summary>
        private static string GetDdocdocTableJoinClause(bool isUseMobileReceiptSystem, bool isUseDdocdocRsv, DateTime date)
        {
            var joinClause = string.Empty;
            if (isUseMobileReceiptSystem || isUseDdocdocRsv)
            {                
                //모바일접수를 하나라도 사용하는경우
                if (isUseMobileReceiptSystem)
                {
                    joinClause += @"LEFT OUTER JOIN DDOCDOCRECEIPT O2O_RE
  ON O2O_RE.WNO = R.WNO AND O2O_RE.JSYEAR = " + date.Year.QuotedString();
                }

                //온라인 예약을 사용하는 경우
                if (isUseDdocdocRsv)
                {
                    joinClause += @"LEFT OUTER JOIN DDOCDOCRSV O2O_RS
  ON O2O_RS.WNO = R.WNO AND O2O_RS.JSYEAR = " + date.Year;
                }
            }

            return joinClause;
        }

        /// <summary>
        /// where절 제작
        /// </summary>
        /// <param name="date"></param>
        /// <param name="isWaitPatientShare"></param>
        /// <param name="ao2OWhereClause"></param>
        /// <param name="ip"></param>
        /// <param name="isByYear"></param>
        /// <param name="patientNumber"></param>
        /// <param name="visitNumber"></param>
        /// <returns></returns>
        private static string GetPatientWaitingByDateWhereQuery(
            DateTime date, 
            bool isWaitPatientShare,             
            string ao2OWhereClause,
            string ip,
            bool isByYear,
            string patientNumber,
            int visitNumber
            )
        {
            // Each optional condition ends with AND so that R.PROGID = 2 can follow. When a
            // condition is emptied, the WHERE still starts directly with a valid predicate.
            var searchDateClause = "R.JSDATE = " + date.QuotedString(false) + " AND";

            if (isByYear)
            {
                searchDateClause = string.Empty;
            }

            var searchPatientNumberClause = "P.CNO = " + patientNumber.QuotedString() + " AND";
            if (string.IsNullOrEmpty(patientNumber))
            {
                searchPatientNumberClause = string.Empty;
            }

            var whereClause = $@"
                WHERE 
                {searchDateClause}
                {searchPatientNumberClause}
                R.PROGID = 2 
            ";

            //construct where clause
            if (!isWaitPatientShare)
            {
                // Without shared waiting, only visits routed to the PCs registered in PCINFO under
                // the caller's ip are listed.
                whereClause +=
                    $@" AND
                    R.DESTID IN (
	                    SELECT PCID
	                    FROM PCINFO
	                    WHERE ipaddr = {ip.QuotedString()}
                    )
                ";
            }

            // DESTSTAT is restricted to 1 or 2 regardless of options.
            whereClause +=
                $@"
                {ao2OWhereClause}
                AND (
                    DESTSTAT = 2 OR
                    DESTSTAT = 1
                )
            ";

            // Mirrors the treated query: a visitNumber of 0 or less adds no WNO filter.
            if (visitNumber > 0)
            {
                whereClause +=
                    $@"
                    AND R.WNO = {visitNumber}
                ";
            }

            return whereClause;
        }

        private static string GetPatientWaitingByDateForMediaWhereQuery(DateTime date, string ao2OWhereClause)
        {
            var whereClause = $@"
                WHERE 
                R.JSDATE = {date.QuotedString(false)}
            ";

            whereClause +=
                $@"
                {ao2OWhereClause}
                AND (
                    DESTSTAT = 2 OR
                    DESTSTAT = 1
                )
            ";

            return whereClause;
        }

        /// <summary>
        /// Every optional term ends with a comma, so R.JSTIME is always the last key and the clause
        /// never ends with a dangling comma.
        /// </summary>
        private static string GetPatientWaitingByDateOrderByQuery(bool isUseWaitPatientOrder, bool isTouchPaEnd)
        {
            var orderByQuery = "ORDER BY ";

            if (isUseWaitPatientOrder)
            {
                // After USERWAIT, WAITSECT 7 ranks 0, WAITSECT 1 ranks 1, and 0 or any other value
                // ranks 2. For example, sections 1, 7 and 3 sort as 7, 1, 3 when USERWAIT ties.
                orderByQuery +=
                    $@"
                    RETC.USERWAIT,
                    CASE WAITSECT 
	                    WHEN 0 THEN 2 
	                    WHEN 7 THEN 0 
	                    WHEN 1 THEN 1 
	                    ELSE 2 
                    END, 
                ";

                // With isTouchPaEnd, WAITSECT 4 rows move after all others that share the earlier
                // keys.
                if (isTouchPaEnd)
                {
                    orderByQuery +=
                        $@"
                        CASE WAITSECT
                            WHEN 4 THEN 1
                            ELSE 0
                        END,
                    ";
                }
            }

            orderByQuery += " R.JSTIME ";

            return orderByQuery;
        }

        /// <summary>
        /// 미디어보드 waitPatient 정렬
        /// </summary>
        /// <param name="isUseWaitPatientOrder"></param>
        /// <returns></returns>
        private static string GetPatientWaitingByDateForMediaOrderByQuery(bool isUseWaitPatientOrder)
        {
            // DESTSTAT 2 rows come before DESTSTAT 1 rows. USERWAIT is used only when RETC is
            // joined.
            var orderBy = "ORDER BY R.DESTSTAT DESC" + (isUseWaitPatientOrder ? ", RETC.USERWAIT" : string.Empty);
            // WAITSECT is mapped to letters and sorted as text: 1 first, then 5, then 7 and 2
            // together, then everything else.
            orderBy +=
                $@"
, CASE WAITSECT
    WHEN 1 THEN {"A".QuotedString()}
    WHEN 5 THEN {"B".QuotedString()}
    WHEN 7 THEN {"C".QuotedString()}
    WHEN 2 THEN {"C".QuotedString()}
    ELSE {"D".QuotedString()} END
";
            // JSTIME breaks the remaining ties.
            return orderBy + ", R.JSTIME ";
        }

        #endregion
    }
}
