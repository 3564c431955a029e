/*
 * Adds GetAll to the IDao marker, covariant in the entity type.
 */
using System.Collections.Generic;

namespace Alromex.Framework.Dao.Repository.Base
{
    public interface IDaoAll<out TEntity> : IDao
    {
        IEnumerable<TEntity> GetAll();
    }
}
