/*
 * Insert capability returning an int; like the other capability interfaces, it does not extend
 * IDao.
 */
namespace Alromex.Framework.Dao.Repository.Base
{
    public interface IDaoInsertable<in TEntity>
    {
        int Insert(TEntity entity);
    }
}
