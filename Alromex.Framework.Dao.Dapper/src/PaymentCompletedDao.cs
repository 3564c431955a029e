/*
 * Lists completed payments in a date range by running one SQL template once per calendar year and
 * appending the results. BILLO joined to INCOMEO is grouped per WNO into totals per payment
 * method. Those totals are joined to that year's cash-receipt sums, visit row (JSO{year}) and
 * PATIENT. Two label columns are derived: SNGUBUN names the payment methods used, and TRCHECK
 * flags treatment categories from the visit's TR columns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Alromex.Framework.Common.Global.Constant;
using Alromex.Framework.Common.Global.Util;
using Alromex.Framework.Dao.Dapper.Factory;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository;
using Alromex.Framework.Dao.DataBase;

namespace Alromex.Framework.Dao.Dapper.Repository
{
    public class PaymentCompletedDao : IPaymentCompletedDao
    {
        public async Task<IEnumerable<PaymentCompleted>> GetPaymentCompletedAsync(DateTime from, DateTime to)
        {
            // WITH(NOLOCK) is a SQL Server table hint that PostgreSQL does not accept, so it is
            // appended after each table name only when PostgreSQL is not in use.
            string nolockString = ConnectionStringFactory.UsingPostgreSql ? string.Empty : "WITH(NOLOCK)";
            // {0} is the year filled in by string.Format, selecting year-suffixed tables such as
            // JSO2024 or TRO2024. Any literal brace added to this SQL must be doubled or Format
            // will throw. PAYMETHOD codes are summed as cash (1, 6), card (2, 7), DDOCDOC (4),
            // deposit (3) and bank (5, 8). SNGUBUN joins one label per non-zero method, then trims
            // and turns spaces into '/'. For cash, having no receipted amount, having it fully
            // receipted, or having it partly receipted picks one of three labels. The last of
            // these contains a space and so also becomes two '/'-separated parts.
            var queryFormat = @"
SELECT 
  JS.CNO,
JS.WNO,  
  P.PATIENT, 
  P.PREGI, 
  P.BIRTHDAY, 
  P.TEL,
  P.ADDRESS,  
  P.GENDER, 
  JS.JINRYOSIL, 
  JS.KTFLAG,
  JS.BCG,
  JS.UDEPT,
  COALESCE(IC.CASHAMOUNT, 0) AS CASHAMOUNT, 
  COALESCE(IC.CARDAMOUNT, 0) AS CARDAMOUNT, 
  COALESCE(IC.DDOCDOCAMOUNT, 0) AS DDOCDOCAMOUNT, 
  COALESCE(IC.DEPOSITAMOUNT, 0) AS DEPOSITAMOUNT, 
  COALESCE(IC.BANKAMOUNT, 0) AS BANKAMOUNT,
  JS.JSDATE, 
  JS.JSTIME,  
  CAST(
    IC.PROCTIME
    AS TIME
  ) AS PAYTIME,
    CAST(
    IC.PAYDATE
    AS DATE
  ) AS PAYDATE,
  JS.CHOJAE, 
  CAST( 
        REPLACE( 
                   TRIM( 
                         STRING('', 
                                 CASE WHEN (IC.CASHAMOUNT <> 0) THEN 
                                   CASE WHEN (COALESCE(CR.CASHAMT, 0) = 0) THEN 
                                     ' 현금' 
                                   ELSE 
                                     CASE WHEN ((IC.CASHAMOUNT - COALESCE(CR.CASHAMT, 0)) <= 0) THEN 
                                       ' 현금영수증' 
                                     ELSE 
                                       ' 현금 현금영수증' 
                                     END 
                                   END 
                                 ELSE 
                                   NULL 
                                 END, 
                                 CASE WHEN (IC.CARDAMOUNT <> 0) THEN 
                                   ' 카드' 
                                 ELSE  
                                   NULL 
                                 END, 
                                 CASE WHEN (IC.DDOCDOCAMOUNT <> 0) THEN 
                                   ' 똑닥-모바일결제' 
                                 ELSE  
                                   NULL 
                                 END, 
                                 CASE WHEN (IC.DEPOSITAMOUNT <> 0) THEN 
                                   ' 선납' 
                                 ELSE 
                                   NULL 
                                 END, 
                                 CASE WHEN (IC.BANKAMOUNT <> 0) THEN 
                                   ' 계좌' 
                                 ELSE 
                                   NULL 
                                 END 
                              ) 
                       ), 
                   ' ', 
                   '/' 
                 ) 
    AS VARCHAR(49) 
  ) AS SNGUBUN, 
  CAST(
  	REPLACE(
  		TRIM(
  			STRING('',
  				(CASE WHEN JS.TR02 > 0 THEN
  				  	(SELECT
  				  		(
  				  		CASE WHEN COUNT(*) > 0 THEN
  				  			' 주'
  				  		ELSE
  				        ''
  				  		END
  				  		)
  				  	FROM
  				  		TRO{0} T
  				  	INNER JOIN
  				  		SUTAKCODEO{0} S
  				  	ON
  				  		(T.WNO = S.WNO)
  				  		AND (T.ONO = S.ONO)
  				  	WHERE
  				  		(T.WNO = JS.WNO)
  				  		AND (T.ITEM IN ('0401', '0402', '0403', '0404', '0405'))
  				  		AND (S.BUNUPGUBUN <> 1)
  				  		AND (T.ONETWO = 1)
  				  	)
  				 ELSE
  				  ''
  				 END)||
  				(CASE WHEN JS.TR04 > 0 THEN
  				  ' 물'
  				 ELSE
  				  ''
  				 END)||
  				(CASE WHEN (JS.TR08 > 0) OR (JS.TR09 > 0) THEN
  				  ' 검'
  				 ELSE
  				  ''
  				 END)||
  				(CASE WHEN (JS.TR10 > 0) OR (JS.TR11 > 0) OR (JS.TR12 > 0) THEN
  				  ' 방'
  				 ELSE
  				  ''
  				 END)
  			)
  		),
  		' ', 
  		'/'
  	)
  	AS VARCHAR(11)
  ) AS TRCHECK
FROM 
  ( 
    SELECT 
      B.WNO, 
	  MAX(B.PAYDATE) AS PAYDATE,
      MAX(B.PROCDATE) AS PROCDATE, 
      MAX(B.PROCTIME) AS PROCTIME,
      count(B.WNO) AS COUNT, 
      SUM( 
        CASE WHEN ( PAYMETHOD = 1 ) or ( PAYMETHOD = 6) THEN
          AMOUNT 
        ELSE 
          0 
        END 
      ) AS CASHAMOUNT, 
      SUM( 
        CASE WHEN ( PAYMETHOD = 2 ) or ( PAYMETHOD = 7) THEN
          AMOUNT 
        ELSE 
          0 
        END
      ) AS CARDAMOUNT, 
      SUM( 
        CASE WHEN PAYMETHOD = 4 THEN 
          AMOUNT 
        ELSE 
          0 
        END
      ) AS DDOCDOCAMOUNT, 
      SUM( 
        CASE WHEN PAYMETHOD = 3 THEN 
          AMOUNT 
        ELSE 
          0 
        END
      ) AS DEPOSITAMOUNT, 
      SUM( 
        CASE WHEN ( PAYMETHOD = 5 ) or ( PAYMETHOD = 8) THEN
          AMOUNT 
        ELSE 
          0 
        END
      ) AS BANKAMOUNT 
    FROM 
      BILLO B " + nolockString + @" 
        LEFT OUTER JOIN INCOMEO I " + nolockString + @" 
             ON B.BNO = I.BNO 
    WHERE 
      B.ISDEL = 0 
      AND B.PAYDATE >= " + GlobalUtil.QuotedString(from, false) + @" AND B.PAYDATE < " + GlobalUtil.QuotedString(to, false) + @"
    GROUP BY B.WNO 
  ) AS IC 
    LEFT OUTER JOIN ( 
                      SELECT 
                        WNO, 
                        SUM(CASHAMT) AS CASHAMT 
                      FROM 
                        CASHRECEIPT{0} " + nolockString + @" 
                      WHERE 
                        GUBUN = 1 
                        AND AUTHNUM <> '000000000' 
                      GROUP BY WNO 
                    ) AS CR 
               ON IC.WNO = CR.WNO 
    INNER JOIN JSO{0} JS " + nolockString + @" 
          on IC.WNO = JS.WNO 
    INNER JOIN PATIENT P " + nolockString + @" 
          ON JS.CNO = P.CNO 
WHERE 
  IC.COUNT > 0 
ORDER BY PAYDATE, PAYTIME";

            // Collects the rows of every per-year query.
            var paymentCompletedList = new List<PaymentCompleted>();

            // Runs once per year, from from.Year through to.Year inclusive, so a range that
            // crosses New Year runs twice. Every run applies the same PAYDATE window on BILLO. The
            // inner join to that year's JSO table decides which bills each run returns.
            for (var year = from.Year; year <= to.Year; year++)
            {
                // Substitutes the year into every {0} of the template.
                var query = string.Format(queryFormat, year);
                // Each batch is ordered by PAYDATE and PAYTIME only within itself. Batches are
                // appended in year order, not merged.
                paymentCompletedList.AddRange(await QueryFactory.GetAsync<PaymentCompleted>(query));
            }

            return paymentCompletedList;
        }
    }
}
