/*
 * Reads data for the payment screen: visits waiting for payment, a patient's uncollected bills and
 * balances, and a visit's discounts. GetPaymentWaitingAsync follows the same per-year pattern as
 * the completed-payment query. It fills the year-suffixed tables through string.Format, runs once
 * per year in the range, and stamps each row with the year it came from. The other methods each
 * run a single query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Alromex.Framework.Common.Global.Util;
using Alromex.Framework.Dao.Dapper.Factory;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository;

namespace Alromex.Framework.Dao.Dapper.Repository
{
    public class PaymentWaitingDao : IPaymentWaitingDao
    {
        /// <summary>
        /// Selects routing rows with DESTSTAT 1 and PROGID 1 whose JSDATE falls in [from, to). Each
        /// row is joined with its visit, patient and active bill for that year. The CPPROC subquery
        /// counts procedures per WNO in the same date window. TOTALCNT counts all of them and
        /// TREATEDCNT counts those with DONE = 'Y'. Both are null when the visit has none, because
        /// of the left join.
        /// </summary>
        public async Task<IEnumerable<PaymentWaiting>> GetPaymentWaitingAsync(DateTime from, DateTime to)
        {
            var queryFormat = @"
SELECT 
  P.CNO,   
  R.WNO, 
  R.ROUTEID, 
  P.PATIENT, 
  P.PREGI, 
  P.BIRTHDAY, 
  P.TEL,
  P1.TEL2, 
  P.ADDRESS,
  P.GENDER,
  J.JINRYOSIL,
  R.USERID, 
  J.KTFLAG,
  J.BCG,
  R.UDEPT,
  R.DESTID,
  J.JSDATE, 
  J.JSTIME as JSTIME, 
  J.CHOJAE, 
  S.ORDERPRI2,
  S.BONGY, 
  S.BONNGY, 
  S.PREPROCPRI, 
  COALESCE(S.PREPROCTAXPRI,0) AS PREPROCTAXPRI, 
  S.CUTPRICE, 
  COALESCE(S.TAXJINRYOBI,0) AS TAXJINRYOBI, 
  COALESCE(S.SNADDTAXPRI,0) AS SNADDTAXPRI, 
  CPPROC.TREATEDCNT, 
  CPPROC.TOTALCNT
FROM 
  ROUTEO{0} R 
    LEFT OUTER JOIN BILLO S 
               ON (R.WNO = S.WNO) 
                  AND (S.ATTACHEDYEAR = {0}) 
                  AND (S.ACTIVE = 1) 
    INNER JOIN JSO{0} J 
          ON R.WNO = J.WNO 
    LEFT OUTER JOIN PCINFO H 
               ON J.JINRYOSIL = H.PCID 
    LEFT OUTER JOIN ( 
                      SELECT 
                        WNO, 
                        COALESCE(DESTID, '') AS DESTIDJR, 
                        COALESCE(DESCRIPT, '') AS DESCRIPTJR 
                      FROM 
                        ROUTEO{0} 
                      WHERE 
                        DESTSTAT = 3 
                        AND PROGID = 2 
                    ) RA 
               ON R.WNO = RA.WNO 
    INNER JOIN PATIENT P 
          ON R.CNO = P.CNO 
    INNER JOIN PATIENT1 P1 
          ON R.CNO = P1.CNO 
    LEFT OUTER JOIN (
                       SELECT
                         WNO,
                         COUNT(1) AS TOTALCNT,
                         SUM( CASE WHEN DONE = 'Y' THEN 1 ELSE 0 END ) AS TREATEDCNT
                       FROM
                         CPPROCEDURE
                       WHERE
                         INDATE >= " + GlobalUtil.QuotedString(from, false) + @" AND INDATE < " + GlobalUtil.QuotedString(to, false) + @"
                       GROUP BY
                         WNO
                    ) AS CPPROC
                    ON R.WNO = CPPROC.WNO
WHERE 
  R.DESTSTAT = 1 
  AND R.JSDATE >= " + GlobalUtil.QuotedString(from, false) + @" AND R.JSDATE < " + GlobalUtil.QuotedString(to, false) + @"
  AND R.PROGID = 1 
ORDER BY J.JSDATE, J.JSTIME
";

            var paymentWaitingList = new List<PaymentWaiting>();

            for (var year = from.Year; year <= to.Year; year++)
            {
                // The for-loop variable is shared across iterations. The lambda reads this
                // per-iteration copy, so each row gets the year of the query that produced it.
                var currentYear = year;
                // Select is lazy, but AddRange below enumerates it immediately, so the Year stamp
                // is applied before the next year's query runs.
                var payments = (await QueryFactory.GetAsync<PaymentWaiting>(string.Format(queryFormat, year))).Select(x =>
                {
                    x.Year = currentYear;
                    return x;
                });
                paymentWaitingList.AddRange(payments);
            }

            return paymentWaitingList;
        }

        /// <summary>
        /// Returns the active, undeleted uncollected-bill rows of one patient for one ATTACHEDYEAR.
        /// </summary>
        public IEnumerable<UnCollectedBill> GetUnCollectedBills(string cno, int attachedYear)
        {
            string query = @"
SELECT 
  UCBTYPE,    
  ISSUETYPE,   
  AMOUNT  
FROM 
  UNCOLLECTEDBILL 
WHERE 
  CNO = @Cno 
  AND ISDEL = 0 
  AND ATTACHEDYEAR = " + GlobalUtil.QuotedString(attachedYear) + @" 
  AND ACTIVE = 1 
";

            var param = new Dictionary<string, object>
            {
                { "@Cno", cno }
            };

            return QueryFactory.Get<UnCollectedBill>(query, param);
        }

        /// <summary>
        /// Sums the patient's active, undeleted bills into two totals, excluding ISSUETYPE 10.
        /// isTax chooses the UCBTYPE pair: taxed uses 2 for unpaid and 3 for refund, and untaxed
        /// uses 0 and 1. The query is a single aggregate with COALESCE, so a patient with no bills
        /// still yields one row with both totals at 0.
        /// </summary>
        public Balance GetBalance(string cno, bool isTax)
        {
            string query = string.Format(@"
SELECT 
  COALESCE( 
          SUM( 
                CASE WHEN UCBTYPE = {0} THEN 
                  AMOUNT 
                ELSE 
                  0 
                END  
             ), 
         0) AS UNPAIDBALANCE, 
  COALESCE( 
          SUM( 
                CASE WHEN UCBTYPE = {1} THEN 
                  AMOUNT 
                ELSE 
                  0 
                END  
             ), 
         0) AS REFUNDBALANCE 
FROM 
  UNCOLLECTEDBILL 
WHERE 
  (CNO = @Cno) 
  AND (ACTIVE = 1) 
  AND (ISDEL = 0) 
  AND (ISSUETYPE <> 10) 
", isTax ? 2 : 0, isTax ? 3 : 1);

            var param = new Dictionary<string, object>
            {
                { "@Cno", cno }
            };

            return QueryFactory.Get<Balance>(query, param).FirstOrDefault();
        }

        /// <summary>
        /// Returns the active discount rows of one visit in one ATTACHEDYEAR, ordered by DCNO
        /// ascending.
        /// </summary>
        public IEnumerable<Discounto> GetDiscountos(int wno, int attachedYear)
        {
            string query = string.Format(@"
SELECT
DCNO,
DCLNO,
ISTAX
FROM
DISCOUNTO
WHERE
ATTACHEDYEAR = {0} 
AND WNO = {1}
AND ACTIVE = 1
ORDER BY DCNO ASC;
" , GlobalUtil.QuotedString(attachedYear), wno);

            return QueryFactory.Get<Discounto>(query);
        }
    }
}
