/*
 * Loads every MukkeumMain row through QueryFactory, sorted by UCode; being internal, the class can
 * only be created inside this assembly.
 */
using System.Collections.Generic;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository;
using Alromex.Framework.Dao.Dapper.Factory;

namespace Alromex.Framework.Dao.Dapper.Repository
{
    internal class MukkeumMainDao : IMukkeumMainDao
    {
        public IEnumerable<MukkeumMain> GetAll()
        {
            return QueryFactory.Get<MukkeumMain>(@"
SELECT * 
FROM MukkeumMain
ORDER BY UCode");
        }
    }
}
