using System.Threading.Tasks;

using Alromex.Framework.Dao.Model;

namespace Alromex.Framework.Dao.Repository
{
    /// <summary>
    /// Settings are looked up by key, user and module, but removed by user and key only.
    /// </summary>
    public interface IUserSettingDao
    {
        /// <summary>
        /// 사용자 설정 조회
        /// </summary>
        /// <param name="key"></param>
        /// <param name="userId"></param>
        /// <param name="moduleName"></param>
        /// <returns></returns>
        Task<UserSetting> GetUserSetting(string key, string userId, string moduleName = "");
        /// <summary>
        /// 사용자 설정 저장
        /// </summary>
        /// <param name="userSetting"></param>
        /// <returns></returns>
        Task Insert(UserSetting userSetting);
        /// <summary>
        /// 사용자 설정 수정
        /// </summary>
        /// <param name="userSetting"></param>
        /// <returns></returns>
        Task Update(UserSetting userSetting);
        /// <summary>
        /// 사용자 설정 삭제
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        Task Delete(string userId, string key);
    }
}
