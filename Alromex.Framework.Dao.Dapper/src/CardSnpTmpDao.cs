/*
 * Creates a CARDSNPTMP table and fills it with one CARDSNP total per WNO. CreateCardSnpTmpTable
 * must run before SetCardSnpTmpData. SetCardSnpTmpData empties the table and refills it in a
 * single batch.
 */
using Alromex.Framework.Common.Global.Util;
using Alromex.Framework.Common.Global.Enums;
using Alromex.Framework.Dao.Dapper.Factory;
using Alromex.Framework.Dao.Repository;
using System;

namespace Alromex.Framework.Dao.Dapper.Repository
{
    public class CardSnpTmpDao : ICardSnpTmpDao
    {
        public int CreateCardSnpTmpTable()
        {
            var affectedRows = QueryFactory.Execute(@"
CREATE TABLE CARDSNPTMP (	
    WNO         integer NOT NULL DEFAULT 0,
    CARDSNP     integer NULL DEFAULT 0,
    PRIMARY KEY( WNO )
);
");

            return affectedRows;
        }

        public int SetCardSnpTmpData(환자구분 patientClass, DateTime selectTime)
        {
            // The source tables are named by patient class and selectTime.Year. Only WNOs that the
            // matching JS table lists on selectTime's date are summed. GROUP BY WNO gives one row
            // per WNO, which keeps the WNO primary key satisfied.
            var affectedRows = QueryFactory.Execute($@"
DELETE FROM CARDSNPTMP;
INSERT INTO CARDSNPTMP
(SELECT WNO, SUM(CARDSNP) AS CARDSNP
FROM CARDSUNAB{GlobalUtil.GetAlromexPatientClassString(patientClass)}{selectTime.Year}
WHERE WNO IN (SELECT wno FROM JS{GlobalUtil.GetAlromexPatientClassString(patientClass)}{selectTime.Year} WHERE jsdate = {GlobalUtil.QuotedString(selectTime, false)})
GROUP BY WNO);
");
            return affectedRows;
        }
    }
}
