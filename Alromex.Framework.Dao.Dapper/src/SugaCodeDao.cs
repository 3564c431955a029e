/*
 * Returns every row of the SUGACODE table as SugaCode objects, with no filter, through
 * QueryFactory.
 */
using System.Collections.Generic;
using System.Data.SqlClient;


using Alromex.Framework.Common.Global.Util;
using Alromex.Framework.Dao.Repository.Base;
using Alromex.Framework.Dao.Repository;
using Alromex.Framework.Dao.Dapper.Factory;
using Alromex.Framework.Dao.Model;

namespace Alromex.Framework.Dao.Dapper.Repository
{
    /// <summary>
    /// 수가코드 DAO 
    /// </summary>
    internal class SugaCodeDao : ISugaCodeDao
    {
        public IEnumerable<SugaCode> GetAll()
        {
            // The query has no parameters, so the argument object passed is null.
            var result = QueryFactory.Get<SugaCode>("SELECT * FROM SUGACODE", null, null, true);

            return result;
        }
    }
}
