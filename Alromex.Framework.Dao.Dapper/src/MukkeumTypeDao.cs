/*
 * Returns all MUKKEUMTYPE rows through QueryFactory in database order. The interpolated string has
 * no placeholders, so the query text never varies.
 */
using System.Collections.Generic;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository;
using Alromex.Framework.Dao.Dapper.Factory;

namespace Alromex.Framework.Dao.Dapper.Repository
{
    public class MukkeumTypeDao : IMukkeumTypeDao
    {
        public IEnumerable<MukkeumType> GetAll()
        {
            return QueryFactory.Get<MukkeumType>($@"SELECT * FROM MUKKEUMTYPE;");
        }
    }
}
