/*
 * Reads RESERVATION_SPACE rows by a single ID, by a list of IDs, or as the set of active spaces,
 * through QueryFactory.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Alromex.Framework.Common.Global.Constant;
using Alromex.Framework.Common.Global.Util;
using Alromex.Framework.Dao.Dapper.Factory;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository;

namespace Alromex.Framework.Dao.Dapper.Repository
{
    public class ReservationSpaceDao : IReservationSpaceDao
    {
        /// <summary>
        /// Returns null when no row has that ID.
        /// </summary>
        public ReservationSpace Get(int id)
        {
            string query = $@"
SELECT *
FROM RESERVATION_SPACE
WHERE ID = {GlobalUtil.QuotedString(id)}
;
";
            return QueryFactory.Get<ReservationSpace>(query).FirstOrDefault();
        }

        /// <summary>
        /// Joins the ids into the IN list, so {2, 9} gives IN (2,9). For an empty array,
        /// Constants.Literals.NullString fills the list so the statement stays valid SQL.
        /// </summary>
        public IEnumerable<ReservationSpace> GetReservationSpaces(int[] ids)
        {
            string query = $@"
SELECT *
FROM RESERVATION_SPACE
WHERE ID IN ({(ids.Length > 0 ? string.Join(",", ids) : Constants.Literals.NullString)})
;
";
            return QueryFactory.Get<ReservationSpace>(query);
        }

        /// <summary>
        /// Compares ACTIVE with the quoted literal '1', and only rows matching it are returned.
        /// </summary>
        public async Task<IEnumerable<ReservationSpace>> GetAllAsync()
        {
            string query = $@"
SELECT *
FROM RESERVATION_SPACE
WHERE ACTIVE = '1'
;
";
            return await QueryFactory.GetAsync<ReservationSpace>(query);
        }
    }
}
