/*
 * Reads the wait status codes that have no DeleteDateTime, in ViewIdx order, in a blocking and an
 * awaitable form that share one query text.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Alromex.Framework.Dao.Dapper.Factory;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository;

namespace Alromex.Framework.Dao.Dapper.Repository
{
    public class WaitStatusCodeDao : IWaitStatusCodeDao
    {
        private const string Query = @"
SELECT * FROM WaitStatusCode WHERE DeleteDateTime IS NULL ORDER BY ViewIdx
";

        public IEnumerable<WaitStatusCode> GetAll()
        {
            return QueryFactory.Get<WaitStatusCode>(Query);
        }

        public async Task<IEnumerable<WaitStatusCode>> GetAllAsync()
        {
            // This await has no ConfigureAwait(false), so unlike the await inside QueryFactory it
            // resumes on the caller's context.
            return await QueryFactory.GetAsync<WaitStatusCode>(Query);
        }
    }
}
