/*
 * Loads every reservation category row in RESERVATION_GUBUN whose INUSE is 1, asynchronously
 * through QueryFactory; rows with any other INUSE value are left out.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Alromex.Framework.Dao.Dapper.Factory;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository;

namespace Alromex.Framework.Dao.Dapper.Repository
{
    public class ReservationGubunDao : IReservationGubunDao
    {
        public async Task<IEnumerable<ReservationGubun>> GetAllAsync()
        {
            string query = $@"
SELECT * FROM RESERVATION_GUBUN WHERE INUSE = 1
";
            return await QueryFactory.GetAsync<ReservationGubun>(query);
        }
    }
}
