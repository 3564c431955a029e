/*
 * UserInfo DAO keyed by string user id. It pairs the synchronous Get and GetAll from the base
 * interfaces with async counterparts, UpdateAsync taking a new password, and PwdInvalid.
 */
using Alromex.Framework.Dao.Repository.Base;

namespace Alromex.Framework.Dao.Repository
{
    using System.Collections.Generic;
    using System.Threading.Tasks;

    using Alromex.Framework.Dao.Model;

    public interface IUserInfoDao : IDao<UserInfo, string>, IDaoAll<UserInfo>
    {
        Task<IEnumerable<UserInfo>> GetAllAsync();
        Task<IEnumerable<UserInfo>> GetAllCheckupUsersAsync();
        Task<UserInfo> GetAsync(string userId);
        Task<int> UpdateAsync(string userId, string newPassword);
        void PwdInvalid(UserInfo userInfo);
    }
}
