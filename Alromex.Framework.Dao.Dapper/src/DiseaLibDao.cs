/*
 * Loads the whole DISEALIB table as DiseaLib objects through QueryFactory, with no filtering and
 * no ordering.
 */
using System.Collections.Generic;
using Alromex.Framework.Dao.Dapper.Factory;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository;

namespace Alromex.Framework.Dao.Dapper.Repository
{
    public class DiseaLibDao : IDiseaLibDao
    {
        public IEnumerable<DiseaLib> GetAll()
        {
            return QueryFactory.Get<DiseaLib>("SELECT * FROM DISEALIB");
        }
    }
}
