/*
 * Reads every row of the JUMSU table through QueryFactory and returns them mapped to ActingScore,
 * with no filter or ordering.
 */
using System.Collections.Generic;
using Alromex.Framework.Dao.Dapper.Factory;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository;

namespace Alromex.Framework.Dao.Dapper.Repository
{
    public class ActingScoreDao : IActingScoreDao
    {
        public IEnumerable<ActingScore> GetAll()
        {
            return QueryFactory.Get<ActingScore>("SELECT * FROM JUMSU");
        }
    }
}
