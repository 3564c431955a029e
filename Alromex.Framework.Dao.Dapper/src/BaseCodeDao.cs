/*
 * Returns every BASECODE row mapped to BaseCode, straight from QueryFactory, with no filter or
 * ordering.
 */
using System.Collections.Generic;
using Alromex.Framework.Dao.Dapper.Factory;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository;

namespace Alromex.Framework.Dao.Dapper.Repository
{
    public class BaseCodeDao : IBaseCodeDao
    {
        public IEnumerable<BaseCode> GetAll()
        {
            var baseCodes = QueryFactory.Get<BaseCode>("SELECT * FROM BASECODE;");

            return baseCodes;
        }
    }
}
