/*
 * Reads rows from a CARDSUNAB table whose name is built from the GetAlromexPatientClassString
 * value followed by a year. It can return a whole table or only the WNOs that repeat for one day's
 * visits.
 */
using System;
using System.Collections.Generic;
using Alromex.Framework.Common.Global.Util;
using Alromex.Framework.Common.Global.Enums;
using Alromex.Framework.Dao.Dapper.Factory;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository;

namespace Alromex.Framework.Dao.Dapper.Repository
{
    public class CardSunabDao : ICardSunabDao
    {
        /// <param name="patientClass">환자구분</param>
        /// <param name="year">진료시간에서 년도 정보만 추출한 값</param>
        public IEnumerable<CardSunab> GetCardSunabList(환자구분 patientClass, int year)
        {
            var cardSunabs = QueryFactory.Get<CardSunab>($@"
SELECT *
FROM CARDSUNAB{GlobalUtil.GetAlromexPatientClassString(patientClass)}{year}
;");

            return cardSunabs;
        }

        public IEnumerable<CardSunab> CheckCardSunabData(환자구분 patientClass, DateTime selectTime)
        {
            // Returns one entry for each WNO that appears at least twice in that year's table,
            // among the WNOs the JS table lists for selectTime's date. Only WNO is selected, so
            // the other CardSunab fields stay at their defaults.
            var cardSunabs = QueryFactory.Get<CardSunab>($@"
SELECT WNO
FROM CARDSUNAB{GlobalUtil.GetAlromexPatientClassString(patientClass)}{selectTime.Year}
WHERE WNO IN (SELECT WNO FROM JS{GlobalUtil.GetAlromexPatientClassString(patientClass)}{selectTime.Year} WHERE JSDATE = {GlobalUtil.QuotedString(selectTime, false)})
GROUP BY WNO
HAVING COUNT(WNO) >= 2
;");

            return cardSunabs;
        }
    }
}
