/*
 * Reads FAMILY rows through QueryFactory, either the whole table or the row whose CNO equals a
 * given string, which is quoted with QuotedString.
 */
using System.Collections.Generic;
using System.Linq;
using Alromex.Framework.Common.Global.Util;
using Alromex.Framework.Dao.Dapper.Factory;
using Alromex.Framework.Dao.Dapper.Repository;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository;

namespace Alromex.Framework.Dao.Dapper.Repository
{
    public class FamilyDao : IFamilyDao
    {
        public IEnumerable<Family> GetAll()
        {
            return QueryFactory.Get<Family>("SELECT * FROM FAMILY;");
        }

        public Family Get(string id)
        {
            // SingleOrDefault returns null when no row has that CNO and throws when more than one
            // does.
            return QueryFactory.Get<Family>("SELECT * FROM FAMILY WHERE CNO = " + id.QuotedString()).SingleOrDefault();
        }


    }
}
