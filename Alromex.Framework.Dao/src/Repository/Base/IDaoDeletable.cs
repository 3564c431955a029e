/*
 * Delete capability, contravariant in TEntity and separate from IDao, so DAOs opt in.
 */
namespace Alromex.Framework.Dao.Repository.Base
{
    public interface IDaoDeletable<in TEntity>
    {
        void Delete(TEntity entity);
    }
}
