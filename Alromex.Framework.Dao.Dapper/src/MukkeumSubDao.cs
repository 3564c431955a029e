/*
 * Returns every MukkeumSub row through QueryFactory, with no filter and no ORDER BY, so row order
 * is whatever the database gives.
 */
using System.Collections.Generic;

using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository;
using Alromex.Framework.Dao.Dapper.Factory;

namespace Alromex.Framework.Dao.Dapper.Repository
{
    public class MukkeumSubDao : IMukkeumSubDao
    {
        public IEnumerable<MukkeumSub> GetAll()
        {
            return QueryFactory.Get<MukkeumSub>("SELECT * FROM MukkeumSub");
        }
    }
}
