/*
 * IDao is an empty marker shared by the DAOs; IDao<TEntity, TId> adds Get by id, covariant in
 * entity, contravariant in id.
 */
namespace Alromex.Framework.Dao.Repository.Base
{
    public interface IDao
    {
    }

    public interface IDao<out TEntity, in TId> : IDao
    {
        TEntity Get(TId id);
    }
}
