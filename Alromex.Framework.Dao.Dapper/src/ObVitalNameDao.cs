/*
 * Reads ObVitalName rows through QueryFactory: all of them, or those whose SDATE is on or before a
 * given date, newest first.
 */
using System;
using System.Collections.Generic;

using Alromex.Framework.Dao.Dapper.Factory;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository;
using Alromex.Framework.Common.Global.Util;

namespace Alromex.Framework.Dao.Dapper.Repository
{
    public class ObVitalNameDao : IObVitalName
    {
        public IEnumerable<ObVitalName> GetAll()
        {
            return QueryFactory.Get<ObVitalName>("SELECT * FROM ObVitalName");
        }

        public IEnumerable<ObVitalName> GetObVitalNames(DateTime begin)
        {
            // Under the descending sort, the first row has the latest SDATE not after begin. An
            // empty result means every SDATE is later than begin.
            return QueryFactory.Get<ObVitalName>(@"
SELECT *
FROM ObVitalName
WHERE SDATE <= " + GlobalUtil.QuotedString(begin, false) + @"
ORDER BY SDATE DESC
;");
        }
    }
}
