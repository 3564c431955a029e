/*
 * Reads user accounts from the UserInfo table and updates their password fields, offering both
 * synchronous and async forms over QueryFactory. Rows from CheckupDoctorInfo are read into the
 * same UserInfo model.
 */
namespace Alromex.Framework.Dao.Dapper.Repository;
using System;
using System.Collections.Generic;
using Alromex.Framework.Common.Global.Util;
using System.Linq;
using Alromex.Framework.Dao.Dapper.Factory;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository;
using System.Threading.Tasks;


public class UserInfoDao : IUserInfoDao
  {
    public IEnumerable<UserInfo?> GetAll()
    {
      return QueryFactory.Get<UserInfo>("SELECT * FROM UserInfo;");
    }

    public async Task<IEnumerable<UserInfo?>> GetAllAsync()
    {
      return await QueryFactory.GetAsync<UserInfo>("SELECT * FROM UserInfo;");
    }

    public async Task<IEnumerable<UserInfo?>> GetAllCheckupUsersAsync()
    {
      // Reads CheckupDoctorInfo rows into the UserInfo model, not rows from the UserInfo table.
      return await QueryFactory.GetAsync<UserInfo>("SELECT * FROM CheckupDoctorInfo;");
    }

    public async Task<UserInfo?> GetAsync(string? userId)
    {
      Dictionary<string, object> param = new Dictionary<string, object>()
      {
        ["@USERID"] = userId
      };
      // SingleOrDefault throws if two rows share the user id, whereas the synchronous Get below
      // takes the first match; both return null when nothing matches.
      return (await QueryFactory.GetAsync<UserInfo>("\r\nSELECT *\r\nFROM UserInfo\r\nWHERE UserId = @USERID\r\n;", param)).SingleOrDefault<UserInfo>();
    }

    public UserInfo? Get(string id)
    {
      Dictionary<string, object> param = new Dictionary<string, object>()
      {
        ["@USERID"] = id
      };
      return QueryFactory.Get<UserInfo>("\r\nSELECT *\r\nFROM UserInfo\r\nWHERE UserId = @USERID\r\n;", param).FirstOrDefault<UserInfo>();
    }

    public async Task<int> UpdateAsync(string? userId, string newPassword)
    {
      Dictionary<string, object> param = new Dictionary<string, object>()
      {
        ["@PASSWORD"] = newPassword,
        ["@USERID"] = userId
      };
      // PWDSETDATE is set to today's date as a quoted yyyy-MM-dd literal, so no time of day is
      // stored.
      return await QueryFactory.ExecuteAsync("\r\nUPDATE UserInfo\r\nSET PASSWORD = @PASSWORD,\r\n    PWDSETDATE = " + DateTime.Today.ToString("yyyy-MM-dd").QuotedString() + "\r\nWHERE USERID = @USERID\r\n", null, param);
    }

    public void PwdInvalid(UserInfo? userInfo)
    {
      Dictionary<string, object> param = new Dictionary<string, object>()
      {
        ["@USERID"] = userInfo.UserId
      };
      // userInfo is dereferenced without a check, so a null argument throws
      // NullReferenceException. Its PwdInvalid value is written into the SQL text as string.Format
      // renders it.
      QueryFactory.Execute(string.Format("\r\nUPDATE UserInfo\r\nSET\r\n    PwdInvalid = {0}\r\nWHERE\r\n    UserId = @USERID\r\n", userInfo.PwdInvalid), null, param);
    }
  }
