/*
 * Update capability, contravariant in TEntity and independent of IDao.
 */
using Alromex.Framework.Dao.Model;

namespace Alromex.Framework.Dao.Repository.Base
{
    public interface IDaoUpdatable<in TEntity>
    {
        void Update(TEntity entity);
    }
}
