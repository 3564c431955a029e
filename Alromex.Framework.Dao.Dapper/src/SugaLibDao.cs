/*
 * Loads all SUGALIB rows unfiltered through QueryFactory and maps them to SugaLib objects.
 */
using System.Collections.Generic;
using Alromex.Framework.Dao.Dapper.Factory;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository;

namespace Alromex.Framework.Dao.Dapper.Repository
{
    public class SugaLibDao : ISugaLibDao
    {
        public IEnumerable<SugaLib> GetAll()
        {
            return QueryFactory.Get<SugaLib>($"SELECT * FROM SUGALIB;");
        }
    }
}
