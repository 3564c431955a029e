/*
 * Returns every DISEACODE row mapped to DiseaCode through QueryFactory, with no filter or ORDER
 * BY, so the database decides the order.
 */
using System.Collections.Generic;
using Alromex.Framework.Dao.Dapper.Factory;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository;

namespace Alromex.Framework.Dao.Dapper.Repository
{
    public class DiseaCodeDao : IDiseaCodeDao
    {
        public IEnumerable<DiseaCode> GetAll()
        {
            return QueryFactory.Get<DiseaCode>($@"SELECT * FROM DISEACODE;");
        }
    }
}
