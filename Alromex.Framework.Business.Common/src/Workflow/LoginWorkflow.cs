using Alromex.Framework.Business.Common.Workflow.Base;
using Alromex.Framework.Common.Global.Enums;
using Alromex.Framework.Dao.Repository;

namespace Alromex.Framework.Business.Common.Workflow
{
    /// <summary>
    /// Checks a user's password against the users table. A wrong password counts in PwdInvalid;
    /// at MaxTryCount failed tries the account is locked until the count is reset, and
    /// AccessDeny suspends it.
    /// </summary>
    public class LoginWorkflow : ILoginWorkflow
    {
        public const int MaxTryCount = 5;

        private readonly IUserInfoDao userInfoDao;

        public LoginWorkflow(IUserInfoDao userInfoDao)
        {
            this.userInfoDao = userInfoDao;
        }

        public LoginResultTypes Login(string userId, string password)
        {
            var user = userInfoDao.Get(userId);
            if (user == null)
            {
                return LoginResultTypes.WrongUserId;
            }
            if (user.AccessDeny != 0)
            {
                return LoginResultTypes.SuspendedId;
            }
            if (user.PwdInvalid >= MaxTryCount)
            {
                return LoginResultTypes.LockedUser;
            }
            if (user.Password != password)
            {
                user.PwdInvalid++;
                userInfoDao.PwdInvalid(user);
                return user.PwdInvalid >= MaxTryCount ? LoginResultTypes.LockedUser : LoginResultTypes.WrongPassword;
            }
            if (user.PwdInvalid != 0)
            {
                user.PwdInvalid = 0;
                userInfoDao.PwdInvalid(user);
            }
            return LoginResultTypes.Success;
        }
    }
}
