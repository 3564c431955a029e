/*
 * Extends IDao with one member, GetAll, listing SugaLib records.
 */
using System.Collections.Generic;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository.Base;

namespace Alromex.Framework.Dao.Repository
{
    public interface ISugaLibDao : IDao
    {
        IEnumerable<SugaLib> GetAll();
    }
}
