/*
 * Returns all rows of DISEALIBSUB mapped to DiseaLibSub through QueryFactory, with no filter and
 * no ORDER BY clause.
 */
using System.Collections.Generic;
using Alromex.Framework.Dao.Dapper.Factory;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository;

namespace Alromex.Framework.Dao.Dapper.Repository
{
    public class DiseaLibSubDao : IDiseaLibSubDao
    {
        public IEnumerable<DiseaLibSub> GetAll()
        {
            return QueryFactory.Get<DiseaLibSub>("SELECT * FROM DISEALIBSUB;");
        }
    }
}
