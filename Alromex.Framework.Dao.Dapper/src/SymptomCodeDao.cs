/*
 * Returns every SYMPTOMCODE row as SymptomCode objects, with a blocking and an awaitable version
 * of the same query.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Alromex.Framework.Dao.Dapper.Factory;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository;

namespace Alromex.Framework.Dao.Dapper.Repository
{
    public class SymptomCodeDao : ISymptomCodeDao
    {
        public IEnumerable<SymptomCode> GetAll()
        {
            return QueryFactory.Get<SymptomCode>("SELECT * FROM SYMPTOMCODE");
        }

        public async Task<IEnumerable<SymptomCode>> GetAllAsync()
        {
            return await QueryFactory.GetAsync<SymptomCode>("SELECT * FROM SYMPTOMCODE");
        }
    }
}
