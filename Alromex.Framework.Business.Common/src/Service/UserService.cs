using System.Linq;
using System.Reflection;
using Alromex.Framework.Business.Common.Service.Base;
using Alromex.Framework.Dao.Model.Dto;
using Alromex.Framework.Dao.Repository;
using Mapster;

namespace Alromex.Framework.Business.Common.Service
{
    public class UserService : IUserService
    {
        private readonly IUserInfoDao userInfoDao;

        public UserService(IUserInfoDao userInfoDao)
        {
            this.userInfoDao = userInfoDao;
        }

        /// <summary>
        /// The account of a user, each member taken from the UserInfo column that names it with
        /// AdaptMember; null for an unknown user.
        /// </summary>
        public UserAccount Get(string userId)
        {
            var userInfo = userInfoDao.Get(userId);
            if (userInfo == null) return null;

            var account = new UserAccount();
            foreach (var column in userInfo.GetType().GetProperties())
            {
                var target = column.GetCustomAttribute<AdaptMemberAttribute>()?.Name;
                typeof(UserAccount).GetProperties().FirstOrDefault(p => p.Name == target)?.SetValue(account, column.GetValue(userInfo));
            }
            return account;
        }
    }
}
