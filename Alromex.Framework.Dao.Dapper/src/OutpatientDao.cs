/*
 * Lists one day's outpatient visits from the JSO{year} table, joined to PATIENT for patient
 * fields, USERINFO for the doctor's UNAME and ChartReview for review flags. Two queries cover
 * visits that have a TSUNABO{year} row. They differ only in where CARDSNP comes from,
 * CARDSUNABO{year} or CARDSNPTMP. The third lists visits without a TSUNABO{year} row and so has no
 * payment columns. In each, selectTime's year picks the tables and ChartReview year, and JSDATE
 * must equal its date.
 */
using System;
using System.Collections.Generic;

using Alromex.Framework.Common.Global.Util;
using Alromex.Framework.Dao.Dapper.Factory;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository;

namespace Alromex.Framework.Dao.Dapper.Repository
{
    public class OutpatientDao : IOutpatientDao
    {
        /// <summary>
        /// The comma-listed tables are joined through the WHERE clause, so a visit drops out when
        /// its PATIENT, USERINFO or TSUNABO row is missing. CARDSUNABO and ChartReview are LEFT
        /// joins whose columns are null when absent. Several card rows for one WNO repeat the
        /// visit.
        /// </summary>
        public IEnumerable<Outpatient> GetCardSunabListByPayment(DateTime selectTime)
        {
            // ChartReview is matched on both VisitNumber and ChartYear, since visit numbers are
            // only looked up within one year's tables.
            return QueryFactory.Get<Outpatient>($@"
SELECT 
	JS.CNO AS CNO, 
    JS.WNO,
	PAT.PATIENT AS PATIENT,
	PAT.PREGI AS PREGI,
	JS.JINTIME AS JINTIME,
	SN.TOTJINRYOBI AS TOTJINRYOBI,
	SN.BONGY AS BONGY,
	SN.BONNGY AS BONNGY,
	SN.ORDERPRI2,
	SN.RECVMONEY,
	JS.GYOBUNUM AS GYOBUNUM,
	JS.JINRYOSIL AS JINRYOSIL,
	USR.UNAME AS DOCTOR,
	JS.JTUDAYS AS JTUDAYS,
	JS.CHOJAE,
	JS.UDEPT,
	JS.SHUT,
	PAT.GENDER,
	PAT.BIRTHDAY,
	SN.RECVMONEY,
	SN.CHUNGGU,
	CS.CARDSNP,
    JS.KTFLAG, 
    JS.BCG, 
    JS.JUYAKONG, 
    JS.JJGUBUN,
    JS.TR01, 
    JS.TR02, 
    JS.TR03, 
    JS.TR04, 
    JS.TR05, 
    JS.TR06, 
    JS.TR07, 
    JS.TR08, 
    JS.TR09, 
    JS.TR10, 
    JS.TR11, 
    JS.TR12, 
    JS.TR13, 
    JS.TR14,
    JS.TR15,
    CR.Iscomplete,
    CR.Isasterisk,
    CR.Memo,
    JS.JSDATE
FROM PATIENT PAT, USERINFO USR,
TSUNABO{selectTime.Year} SN,
JSO{selectTime.Year} JS 
LEFT OUTER JOIN CARDSUNABO{selectTime.Year} CS ON JS.WNO = CS.WNO
LEFT OUTER JOIN ChartReview CR ON JS.WNO = CR.VisitNumber AND CR.ChartYear = {selectTime.Year}
WHERE JS.JSDATE = {selectTime.QuotedString(false)} AND
    (PAT.CNO = JS.CNO) AND (SN.WNO = JS.WNO) AND 
    JS.DOCTORUID = USR.USERID
;");
        }

        /// <summary>
        /// Same selection and joins as GetCardSunabListByPayment except that CARDSNP comes from
        /// CARDSNPTMP. That table has no year in its name, so every year's query reads the same
        /// one.
        /// </summary>
        public IEnumerable<Outpatient> GetCardSnpTmpListByPayment(DateTime selectTime)
        {
            return QueryFactory.Get<Outpatient>($@"
SELECT
	JS.CNO AS CNO, 
    JS.WNO,
	PAT.PATIENT AS PATIENT,
	PAT.PREGI AS PREGI,
	JS.JINTIME AS JINTIME,
	SN.TOTJINRYOBI AS TOTJINRYOBI,
	SN.BONGY AS BONGY,
	SN.BONNGY AS BONNGY,
	SN.ORDERPRI2,
	SN.RECVMONEY,
	JS.GYOBUNUM AS GYOBUNUM,
	JS.JINRYOSIL AS JINRYOSIL,
	USR.UNAME AS DOCTOR,
	JS.JTUDAYS AS JTUDAYS,
	JS.CHOJAE,
	JS.UDEPT,
	JS.SHUT,
	PAT.GENDER,
	PAT.BIRTHDAY,
	SN.RECVMONEY,
	SN.CHUNGGU,
	CS.CARDSNP,
    JS.KTFLAG, 
    JS.BCG, 
    JS.JUYAKONG, 
    JS.JJGUBUN,
    JS.TR01, 
    JS.TR02, 
    JS.TR03, 
    JS.TR04, 
    JS.TR05, 
    JS.TR06, 
    JS.TR07, 
    JS.TR08, 
    JS.TR09, 
    JS.TR10, 
    JS.TR11, 
    JS.TR12, 
    JS.TR13, 
    JS.TR14,
    JS.TR15,
    CR.Iscomplete,
    CR.Isasterisk,
    CR.Memo,
    JS.JSDATE
FROM PATIENT PAT, USERINFO USR,
TSUNABO{selectTime.Year} SN,
JSO{selectTime.Year} JS 
LEFT OUTER JOIN CARDSNPTMP CS ON JS.WNO = CS.WNO
LEFT OUTER JOIN ChartReview CR ON JS.WNO = CR.VisitNumber AND CR.ChartYear = {selectTime.Year}
WHERE JS.JSDATE = {selectTime.QuotedString(false)} AND
    (PAT.CNO = JS.CNO) AND (SN.WNO = JS.WNO) AND 
    JS.DOCTORUID = USR.USERID
;");
        }

        /// <summary>
        /// Keeps only visits whose WNO is absent from TSUNABO{year}, which is why no billing
        /// columns are selected.
        /// </summary>
        public IEnumerable<Outpatient> GetListByNonPayment(DateTime selectTime)
        {
            // Under SQL NOT IN rules, a null WNO anywhere in TSUNABO{year} makes the condition
            // match nothing, so the list comes back empty.
            return QueryFactory.Get<Outpatient>($@"
SELECT
	JS.CNO AS CNO, 
    JS.WNO,
	PAT.PATIENT AS PATIENT,
	PAT.PREGI AS PREGI,
	JS.JINTIME AS JINTIME,
	JS.GYOBUNUM AS GYOBUNUM,
	JS.JINRYOSIL AS JINRYOSIL,
	USR.UNAME AS DOCTOR,
	JS.JTUDAYS AS JTUDAYS,
	JS.CHOJAE,
	JS.UDEPT,
	JS.SHUT,
	PAT.GENDER,
	PAT.BIRTHDAY,
    JS.KTFLAG, 
    JS.BCG, 
    JS.JUYAKONG, 
    JS.JJGUBUN,
    JS.TR01, 
    JS.TR02, 
    JS.TR03, 
    JS.TR04, 
    JS.TR05, 
    JS.TR06, 
    JS.TR07, 
    JS.TR08, 
    JS.TR09, 
    JS.TR10, 
    JS.TR11, 
    JS.TR12, 
    JS.TR13, 
    JS.TR14,
    JS.TR15,
    CR.Iscomplete,
    CR.Isasterisk,
    CR.Memo,
    JS.JSDATE
FROM PATIENT PAT, USERINFO USR,
JSO{selectTime.Year} JS
LEFT OUTER JOIN ChartReview CR ON JS.WNO = CR.VisitNumber AND CR.ChartYear = {selectTime.Year}
WHERE JS.JSDATE = {selectTime.QuotedString(false)} AND
    PAT.CNO = JS.CNO AND 
    JS.DOCTORUID = USR.USERID AND
NOT (JS.WNO IN (SELECT WNO FROM TSUNABO{selectTime.Year}))
;");
        }
    }
}
