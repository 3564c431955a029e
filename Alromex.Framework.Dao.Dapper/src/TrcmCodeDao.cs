/*
 * Loads every TRCMCODE row through QueryFactory and maps them to TrcmCode objects.
 */
using System.Collections.Generic;
using Alromex.Framework.Dao.Dapper.Factory;
using Alromex.Framework.Dao.Model;

namespace Alromex.Framework.Dao.Dapper.Repository
{
    public class TrcmCodeDao : Alromex.Framework.Dao.Repository.ITrcmCodeDao
    {
        public IEnumerable<TrcmCode> GetAll()
        {
            return QueryFactory.Get<TrcmCode>("SELECT * FROM TRCMCODE;");
        }
    }
}
