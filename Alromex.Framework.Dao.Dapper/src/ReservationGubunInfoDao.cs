/*
 * Looks up RESERVATION_GUBUNINFO rows by RGNO, one at a time or as a batch, through synchronous
 * QueryFactory calls.
 */
using System.Collections.Generic;
using System.Linq;
using Alromex.Framework.Common.Global.Constant;
using Alromex.Framework.Common.Global.Util;
using Alromex.Framework.Dao.Dapper.Factory;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository;

namespace Alromex.Framework.Dao.Dapper.Repository
{
    public class ReservationGubunInfoDao : IReservationGubunInfoDao
    {
        /// <summary>
        /// Returns null when no row has that RGNO.
        /// </summary>
        public ReservationGubunInfo Get(int rgno)
        {
            string query = $@"
SELECT *
FROM RESERVATION_GUBUNINFO
WHERE RGNO = {GlobalUtil.QuotedString(rgno)}
;
";
            return QueryFactory.Get<ReservationGubunInfo>(query).FirstOrDefault();
        }
        /// <summary>
        /// For a non-empty array the numbers are joined into the IN list, so {3, 5} gives IN (3,5).
        /// An empty array would leave IN (), which SQL rejects, so Constants.Literals.NullString
        /// takes its place.
        /// </summary>
        public IEnumerable<ReservationGubunInfo> GetReservationGubunInfos(int[] rgnos)
        {
            string query = $@"
SELECT *
FROM RESERVATION_GUBUNINFO
WHERE RGNO IN ({(rgnos.Length > 0 ? string.Join(",", rgnos) : Constants.Literals.NullString)})
;
";
            return QueryFactory.Get<ReservationGubunInfo>(query);
        }
    }
}
