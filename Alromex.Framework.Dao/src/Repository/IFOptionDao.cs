using System.Collections.Generic;
using System.Threading.Tasks;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository.Base;

namespace Alromex.Framework.Dao.Repository
{
    /// <summary>
    /// Interface of External Integration Settings
    /// </summary>
    public interface IFOptionDao : IDaoAll<FOption>, IDaoInsertable<FOption>, IDaoUpdatable<FOption>, IDaoDeletable<FOption>
    {
        /// <summary>
        /// Get an External Integration Setting
        /// </summary>
        /// <param name="room"></param>
        /// <param name="user"></param>
        /// <param name="sect"></param>
        /// <returns></returns>
        FOption Get(string room, string user, string sect);

        /// <summary>
        /// Get an External Integration Setting
        /// </summary>
        /// <param name="room"></param>
        /// <param name="user"></param>
        /// <param name="sect"></param>
        /// <returns></returns>
        Task<FOption> GetAsync(string room, string user, string sect);

        /// <summary>
        /// Get all External Integration Settings
        /// </summary>
        /// <returns></returns>
        Task<IEnumerable<FOption>> GetAllAsync();

        /// <summary>
        /// Insert an External Integration Setting
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        Task<int> InsertAsync(FOption entity);

        /// <summary>
        /// Update an External Integration Setting
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        Task UpdateAsync(FOption entity);

        /// <summary>
        /// Delete an External Integration Setting
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        Task DeleteAsync(FOption entity);
    }
}
