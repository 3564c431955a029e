/*
 * Fetches rows from HOSINFO through QueryFactory, either all of them or the one whose YOYANGNUM
 * equals a given id. The synchronous and async variants build identical SQL text and differ only
 * in the QueryFactory call they make.
 */
using Alromex.Framework.Dao.Dapper.Factory;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;

using Alromex.Framework.Common.Global;
using Alromex.Framework.Common.Global.Constant;
using Alromex.Framework.Common.Global.Util;

namespace Alromex.Framework.Dao.Dapper.Repository
{
    public class HosInfoDao : IHosInfoDao
    {
        public IEnumerable<HosInfo> GetAll()
        {
            var query = "SELECT * FROM HOSINFO;";
            var hosinfoList = QueryFactory.Get<HosInfo>(query);
            return hosinfoList;
        }

        /// <summary>
        /// Returns null when no YOYANGNUM matches. SingleOrDefault throws if the id matches more
        /// than one row.
        /// </summary>
        public HosInfo Get(string id)
        {
            // This is a raw string literal with a single $, so each {…} is an interpolation hole
            // and quotes inside the SQL need no escaping.
            var query = $"""

SELECT *
FROM HOSINFO
WHERE YOYANGNUM = {GlobalUtil.QuotedString(id)}
;
""";

            var hosinfo = QueryFactory.Get<HosInfo>(query).SingleOrDefault();
            return hosinfo;
        }

        public async Task<IEnumerable<HosInfo>> GetAllAsync()
        {
            var query = "SELECT * FROM HOSINFO;";
            var hosinfoList = await QueryFactory.GetAsync<HosInfo>(query);
            return hosinfoList;
        }

        public async Task<HosInfo> GetAsync(string id)
        {
            var query = $""" 

SELECT *
FROM HOSINFO
WHERE YOYANGNUM = {GlobalUtil.QuotedString(id)}
;
""";

            // The parentheses make SingleOrDefault apply to the awaited rows rather than to the
            // task.
            var hosinfo = (await QueryFactory.GetAsync<HosInfo>(query)).SingleOrDefault();
            return hosinfo;
        }
    }
}
