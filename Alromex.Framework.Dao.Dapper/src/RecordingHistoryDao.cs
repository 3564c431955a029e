/*
 * Builds one SQL statement that gathers a patient's past records (symptoms, diagnoses and
 * treatment lines) from per-year tables and runs it through QueryFactory. For each year in range,
 * the public methods ask the private builders for a SELECT list and a FROM clause per record
 * group, concatenate the two, and join the fragments with UNION. The whole union is wrapped as a
 * derived table and filtered by patient number, and in the sync path also by date. Table names
 * combine the patient class string and the year, so each year has its own set of tables. Every
 * fragment must yield the same columns in the same order for the UNION to succeed.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;


using Alromex.Framework.Common.Global.Util;
using Alromex.Framework.Dao.Repository;
using Alromex.Framework.Dao.Dapper.Factory;
using Alromex.Framework.Dao.Model;
using static Alromex.Framework.Common.Global.Constant.Constants.Literals;

namespace Alromex.Framework.Dao.Dapper.Repository
{
    /// <summary>
    /// 지난기록 조회를 위한 DAO
    /// </summary>
    public class RecordingHistoryDao : IRecordingHistoryDao
    {
        #region Sync Method
        /// <summary>
        /// 환자번호로 지난기록을 조회한다.
        /// </summary>
        /// <param name="patientClass">환자구분</param>
        /// <param name="patientNumber">환자번호</param>
        /// <param name="year">연도</param>
        /// <param name="useCheckUp">건강검진 포함 여부</param>
        /// <returns></returns>
        public IEnumerable<RecordingHistory> GetRecordingHistory(Enums.환자구분 patientClass, string patientNumber, int year, bool useCheckUp)
        {
            // 조회 시작 날짜
            var begin = new DateTime(year, Alromex.Framework.Common.Global.Constant.Constants.Date.FirstMonth, Alromex.Framework.Common.Global.Constant.Constants.Date.FirstDay);

            // 조회 종료 날짜
            var end = new DateTime(year, Alromex.Framework.Common.Global.Constant.Constants.Date.LastMonth, Alromex.Framework.Common.Global.Constant.Constants.Date.LastDay);

            // 조회
            return GetRecordingHistory(patientClass, patientNumber, useCheckUp, begin, end);
        }

        /// <summary>
        /// 지난기록 조회
        /// </summary>
        /// <param name="patientClass">환자구분</param>
        /// <param name="patientNumber">환자번호</param>
        /// <param name="useCheckUp">건강검진 포함여부</param>
        /// <param name="begin">조회 시작 날짜</param>
        /// <param name="end">조회 끝 날짜</param>
        /// <returns></returns>
        public IEnumerable<RecordingHistory> GetRecordingHistory(Enums.환자구분 patientClass, string patientNumber, bool useCheckUp, DateTime begin, DateTime end)
        {
            // 지난기록 조회 SQL
            var rawQuery = new StringBuilder();
            // The outer SELECT wraps the union so that the CNO and date filter appended at the end
            // applies to rows from every year and group at once.
            rawQuery.Append("SELECT * FROM (");

            // 조회 시작 ~ 끝년도 까지 테이블을 검색 후 '증상' => '진단' => '처방' 순으로 UNION 한다.
            for (int year = begin.Year; year <= end.Year; year++)
            {
                // Enum.GetValues returns members in ascending order of value. Any member other
                // than 증상, 병명 and 처방 gets empty strings from both builders and is skipped below.
                foreach (Enums.과거기록구분 group in Enum.GetValues(typeof(Enums.과거기록구분)))
                {
                    var currentYear = year;
                    // The SELECT list and the FROM clause are built separately and then joined.
                    // For the three handled groups neither part is empty.
                    var groupString = GetSelectQueryByGroup(group, patientClass, currentYear);
                    groupString = groupString + GetFromQueryByGroup(group, patientClass, currentYear);

                    // An empty result means the group has no SQL here. Skipping before the UNION
                    // step keeps stray UNION keywords out of the text.
                    if (groupString == string.Empty)
                    {
                        continue;
                    }

                    rawQuery.Append(groupString);

                    var lastGroupIndex = Enums.과거기록구분.처방;

                    // UNION follows 증상 and 병명 only if their values are lower than 처방's. That
                    // leaves 처방 last in each year with no trailing UNION. The async method reaches
                    // the same layout by testing for 처방 directly.
                    if (group < lastGroupIndex)
                    {
                        // Fragments begin and end with line breaks, so the bare keyword never runs
                        // into neighbouring SQL text.
                        rawQuery.Append("UNION");
                    }
                }

                // Years are chained with another UNION, except after the last year. For example,
                // 2018 to 2019 yields six fragments joined by five UNIONs: two inside each year
                // and one between the years.
                if (year != end.Year)
                {
                    rawQuery.Append("UNION");
                }
            }

            // The patient number and dates are supplied as parameters through the anonymous object
            // below rather than interpolated. If begin's year is after end's year, the loop
            // appends no fragment.
            rawQuery.Append($@"
) AS A
WHERE CNO = @PatientNumber
AND JSDATE BETWEEN @Begin AND @End
");

            // Begin and End lose their time of day through .Date, so BETWEEN compares from
            // midnight of begin to midnight of end.
            return QueryFactory.Get<RecordingHistory>(rawQuery.ToString(), new { PatientNumber = patientNumber, Begin = begin.Date, End = end.Date }, null, true);
        }
        #endregion

        #region Async Method

        /// <summary>
        /// 지난기록 조회
        /// </summary>
        /// <param name="patientClass">환자구분</param>
        /// <param name="patientNumber">환자번호</param>
        /// <param name="useCheckUp">건강검진병원 표시여부</param>
        /// <param name="beginYear">조회시작년도</param>
        /// <param name="endYear">조회종료년도</param>
        /// <returns></returns>
        public async Task<IEnumerable<RecordingHistory>> GetRecordingHistoryAsync(Enums.환자구분 patientClass, string patientNumber, bool useCheckUp, int beginYear, int endYear)
        {
            // 지난기록 조회 SQL
            var rawQuery = new StringBuilder();
            // Same union layout as the sync method, but the outer filter is on CNO only, so every
            // row of each year table in range can come back.
            rawQuery.Append("SELECT * FROM (");

            // 조회 시작 ~ 끝년도 까지 테이블을 검색 후 '증상' => '진단' => '처방' 순으로 UNION 한다.
            for (int year = beginYear; year <= endYear; year++)
            {
                foreach (Enums.과거기록구분 group in Enum.GetValues(typeof(Enums.과거기록구분)))
                {
                    // 없음 is skipped explicitly here. Other groups without SQL are still dropped by
                    // the empty check below.
                    if (group == Enums.과거기록구분.없음)
                    {
                        continue;
                    }

                    var currentYear = year;
                    var groupString = GetSelectQueryByGroup(group, patientClass, currentYear);
                    groupString = groupString + GetFromQueryByGroup(group, patientClass, currentYear);

                    if (groupString == string.Empty)
                    {
                        continue;
                    }

                    rawQuery.Append(groupString);

                    // Any producing group other than 처방 gets a trailing UNION, so 처방 has to be the
                    // last producing group in value order for the year's SQL to stay well formed.
                    if (group != Enums.과거기록구분.처방)
                    {
                        rawQuery.Append("UNION");
                    }
                }

                // Consecutive years are joined by UNION; no UNION follows endYear.
                if (year != endYear)
                {
                    rawQuery.Append("UNION");
                }
            }

            // There is no date condition here, unlike the sync overload.
            rawQuery.Append($@"
) AS A
WHERE CNO = @PatientNumber
");
            // Only the patient number is passed as a parameter.
            return await QueryFactory.GetAsync<RecordingHistory>(rawQuery.ToString(), new { PatientNumber = patientNumber });
        }
        #endregion

        #region Private Method
        /// <summary>
        /// 지난기록 Select SQL 구문 획득
        /// </summary>
        /// <param name="group">과거기록구분</param>
        /// <param name="patientClass">환자구분</param>
        /// <param name="year">연도</param>
        /// <returns></returns>
        private static string GetSelectQueryByGroup(Enums.과거기록구분 group, Enums.환자구분 patientClass, int year)
        {
            // Only 증상, 병명 and 처방 map to a SELECT list. Every other member gets an empty string,
            // including 의료재료 and 수술, which this class uses only as values inside the 처방 CASE.
            switch(group){
                case Enums.과거기록구분.증상:
                    return GetPhenomSelectQuery(group, patientClass, year);
                case Enums.과거기록구분.병명:
                    return GetDiseaseSelectQuery(group, patientClass, year);
                case Enums.과거기록구분.처방:
                    return GetTreatmentSelectQuery(group, patientClass, year);                
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// 지난기록 Select SQL 구문 획득(공통)
        /// </summary>
        /// <param name="group">과거기록구분</param>
        /// <param name="patientClass">환자구분</param>
        /// <param name="year">연도</param>
        /// <returns></returns>
        private static string GetCommonSelectQuery(Enums.과거기록구분 group, Enums.환자구분 patientClass, int year)
        {
            // Non-treatment groups get their own integer as a constant column. Each TR row is
            // classified separately, with ITEM compared as a string: ITEM '1000' gives 의료재료's
            // value; ITEM '0500' with CDGUBUN 9 gives 수술's; anything else gives 처방's.
            var recordingHistoryGroup = group != Enums.과거기록구분.처방 ? $"{(int)group} AS RecordingHistoryGroup" :
               $@"CASE WHEN ((TR.ITEM >= '0901') AND (TR.ITEM <= '1103')) THEN {((int)Enums.과거기록구분.의료재료)} 
                          WHEN (TR.CDGUBUN = 9) THEN {((int)Enums.과거기록구분.수술)} ELSE {((int)Enums.과거기록구분.처방)} END AS RecordingHistoryGroup";            

            // Returns the shared leading columns without the SELECT keyword and ends with a comma,
            // so each caller appends its group-specific columns directly after it. For
            // outpatients, ADMNO comes from JS; otherwise a literal 0 fills the column. DOCTORUID
            // is replaced by the user name followed by the ID in parentheses.
            return $@"	
    JS.CNO,
	{year} AS Year,
	{(int)patientClass} AS PatientClass,
    JS.WNO,
    {((patientClass == Enums.환자구분.외래) ? "JS.ADMNO" : "0")} AS ADMNO,
	JS.JSDATE,
    JS.JINTIME,
	UI.UNAME||'('||JS.DOCTORUID||')' AS DOCTORUID,
	{recordingHistoryGroup},
";
        }

        /// <summary>
        /// 지난기록 Select SQL 구문 획득(증상)
        /// </summary>
        /// <param name="group">과거기록구분</param>
        /// <param name="patientClass">환자구분</param>
        /// <param name="year">연도</param>
        /// <returns></returns>
        private static string GetPhenomSelectQuery(Enums.과거기록구분 group, Enums.환자구분 patientClass, int year)
        {
            // Columns with no symptom counterpart are filled with '' or 0. This keeps the column
            // count and order equal to the diagnosis and treatment SELECTs in the UNION.
            return $@"
SELECT 
    {GetCommonSelectQuery(group, patientClass, year)}
    JS.PHENOM AS CODE,
    JS.PHENOMRTF AS KEYCODE,
	'' AS NAME,
	'' AS TRDOSE,
	'' AS TRDAY,
	'' AS TRCNT,
    0 AS CLR,
    0 AS ONO
";
        }

        /// <summary>
        /// 지난기록 Select SQL 구문 획득(진단)
        /// </summary>
        /// <param name="group">과거기록구분</param>
        /// <param name="patientClass">환자구분</param>
        /// <param name="year">연도</param>
        /// <returns></returns>
        private static string GetDiseaseSelectQuery(Enums.과거기록구분 group, Enums.환자구분 patientClass, int year)
        {
            // Diagnoses supply code, key, name and ONO from DIS, while the treatment-only columns
            // stay blank.
            return $@"
SELECT 
    {GetCommonSelectQuery(group, patientClass, year)}
    DIS.DISCODE AS CODE,
    DIS.SCODE AS KEYCODE,
	DIS.KNAME AS NAME,	
    '' AS TRDOSE,
	'' AS TRDAY,
	'' AS TRCNT,
    0 AS CLR,
    DIS.ONO AS ONO
";
        }

        /// <summary>
        /// 지난기록 Select SQL 구문 조회(처방)
        /// </summary>
        /// <param name="group">과거기록구분</param>
        /// <param name="patientClass">환자구분</param>
        /// <param name="year">연도</param>
        /// <returns></returns>
        private static string GetTreatmentSelectQuery(Enums.과거기록구분 group, Enums.환자구분 patientClass, int year)
        {
            // From 2016 on, CODE takes FACECODE; earlier years use TRCODE, which is kept as
            // KEYCODE either way. Dose, day and count are cast to VARCHAR(5) to match the ''
            // strings in the other groups. ONO takes VIEWIDX when the left join finds a row and
            // falls back to TR.ONO otherwise.
            return $@"
SELECT 
    {GetCommonSelectQuery(group, patientClass, year)}
    {((year >= 2016) ? "TR.FACECODE" : "TR.TRCODE")} AS CODE,
    TR.TRCODE AS KEYCODE,
	TR.KNAME AS NAME,
    CAST(TR.TRDOSE AS VARCHAR(5)) AS TRDOSE,
    CAST(TR.TRDAY AS VARCHAR(5)) AS TRDAY,
    CAST(ST.TRCNT AS VARCHAR(5)) AS TRCNT,
    TR.CLR AS CLR,
    CASE WHEN TV.VIEWIDX IS NULL THEN TR.ONO 
         ELSE TV.VIEWIDX END AS ONO
";
        }

        /// <summary>
        /// Group 별 FROM SQL 구문 조회
        /// </summary>
        /// <param name="group">과거기록구분</param>
        /// <param name="patientClass">환자구분</param>
        /// <param name="year">연도</param>
        /// <returns></returns>
        private static string GetFromQueryByGroup(Enums.과거기록구분 group, Enums.환자구분 patientClass, int year)
        {
            // Each FROM clause starts from the common JS-based clause. A group not listed returns
            // an empty string.
            switch (group)
            {               
                case Enums.과거기록구분.증상:
                    // Only visits with a non-empty PHENOM produce symptom rows.
                    return $@"
{GetCommonFromQuery(patientClass, year)} 
WHERE JS.PHENOM <> ''
";
                case Enums.과거기록구분.병명:
                    // Diagnoses are linked by ADMNO for outpatients and by WNO otherwise, matching
                    // how the common clause joins TSUNAB.
                    return $@"
{GetCommonFromQuery(patientClass, year)} 
INNER JOIN DIS{ patientClass.GetAlromexPatientClassString()}{ year} DIS
    ON { (patientClass == Enums.환자구분.외래 ? "JS.ADMNO = DIS.WNO" : "JS.WNO = DIS.WNO")}    
";
                case Enums.과거기록구분.처방:
                    // The inner joins drop treatment lines that lack a matching TRETC or SUTAKCODE
                    // row keyed by WNO and ONO. TRVIEWIDX is optional and feeds the ONO choice in
                    // the SELECT.
                    return $@"
{GetCommonFromQuery(patientClass, year)}
INNER JOIN TR{ patientClass.GetAlromexPatientClassString() }{ year} TR
	ON JS.WNO = TR.WNO
INNER JOIN TRETC{ patientClass.GetAlromexPatientClassString() }{ year} ETC
	ON TR.WNO = ETC.WNO AND TR.ONO = ETC.ONO
INNER JOIN SUTAKCODE{ patientClass.GetAlromexPatientClassString()}{ year} ST
	ON TR.WNO = ST.WNO AND TR.ONO = ST.ONO
LEFT OUTER JOIN TRVIEWIDX{ patientClass.GetAlromexPatientClassString()}{ year} TV
    ON TR.WNO = TV.WNO AND TR.ONO = TV.ONO
";
                // 의료재료 gets no FROM clause of its own; its value is produced for TR rows by the
                // CASE in the common SELECT.
                case Enums.과거기록구분.의료재료:
                    return string.Empty;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// 공통 From 구문 - JS, USERINFO, TSUNAB 테이블
        /// </summary>
        /// <param name="patientClass">환자구분</param>
        /// <param name="year">연도</param>
        /// <returns></returns>
        private static string GetCommonFromQuery(Enums.환자구분 patientClass, int year)
        {
            // Because USERINFO is inner-joined, a visit whose DOCTORUID has no USERINFO row yields
            // no record. TSUNAB is left-joined with the same ADMNO-or-WNO key as diagnoses.
            return $@"	
FROM JS{patientClass.GetAlromexPatientClassString()}{year} JS 
INNER JOIN USERINFO UI
    ON JS.DOCTORUID = UI.USERID
LEFT OUTER JOIN TSUNAB{patientClass.GetAlromexPatientClassString()}{year} TSN
    ON { (patientClass == Enums.환자구분.외래 ? "JS.ADMNO = TSN.ADMNO" : "JS.WNO = TSN.WNO")}    
";
        }
        #endregion
    }
}
