/*
 * Stores per-user settings in the UserSetting table, keyed by user, module and key. The key column
 * is a reserved word in SQL Server, so each statement writes it as [key] there and as key on
 * PostgreSQL, chosen by ConnectionStringFactory.UsingPostgreSql. Insert and Delete always use the
 * default module-name constant, while GetUserSetting accepts another module. As a result, rows for
 * other modules can be read here but not created or removed. Update finds its row by ID rather
 * than by user and key.
 */
namespace Alromex.Framework.Dao.Dapper.Repository;
using System.Collections.Generic;
using Alromex.Framework.Common.Global.Constant;
using Alromex.Framework.Common.Global.Util;
using System.Data.SqlClient;
using System.Threading.Tasks;
using global::Dapper;
using System.Linq;
using Alromex.Framework.Dao.DataBase;
using Alromex.Framework.Dao.Dapper.Factory;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository;


public class UserSettingDao : IUserSettingDao
  {
    public async Task<UserSetting?> GetUserSetting(
      string key,
      string userId,
      string moduleName = "")
    {
      Dictionary<string, object> param = new Dictionary<string, object>()
      {
        ["@MODULE"] = moduleName == "" ? Constants.LiveUpdate.AssemblyNames.AlromexServer : moduleName,
        ["@KEY"] = key,
        ["@USERID"] = userId
      };
      return (await QueryFactory.GetAsync<UserSetting>("\r\nSELECT *\r\nFROM UserSetting\r\nWHERE Module = @MODULE\r\nAND " + (ConnectionStringFactory.UsingPostgreSql ? "key" : "[key]") + " = @KEY\r\nAND UserId = @USERID\r\n", param)).FirstOrDefault<UserSetting>();
    }

    public async Task Insert(UserSetting userSetting)
    {
      Dictionary<string, object> param = new Dictionary<string, object>()
      {
        ["@USERID"] = userSetting.UserID,
        ["@KEY"] = userSetting.Key,
        ["@VALUE"] = userSetting.Value
      };
      // Module is always the default module constant and Type is always 3; only the user id, key
      // and value come from the argument.
      await QueryFactory.ExecuteAsync(string.Format("\r\nINSERT INTO UserSetting (\r\n    UserID,\r\n    Module,\r\n    {0},\r\n    Value,\r\n    Type\r\n)\r\nVALUES (\r\n    @USERID,\r\n    {1},\r\n    @KEY,\r\n    @VALUE,\r\n    {2}\r\n)\r\n", ConnectionStringFactory.UsingPostgreSql ? "key" : "[key]", Constants.LiveUpdate.AssemblyNames.AlromexServer.QuotedString(), 3), null, param);
    }

    public async Task Update(UserSetting userSetting)
    {
      Dictionary<string, object> param = new Dictionary<string, object>()
      {
        ["@USERID"] = userSetting.UserID,
        ["@KEY"] = userSetting.Key,
        ["@VALUE"] = userSetting.Value
      };
      // The row is matched on userSetting.ID, which must already be set. UserID and key are
      // rewritten too, Module is left unchanged, and ModifiedDateTime comes from the database
      // clock via GETDATE().
      await QueryFactory.ExecuteAsync(string.Format("\r\nUPDATE UserSetting\r\nSET\r\n    UserID = @USERID,\r\n    {0} = @KEY,\r\n    Value = @VALUE,\r\n    ModifiedDateTime = GETDATE()\r\nWHERE ID = {1}\r\n", ConnectionStringFactory.UsingPostgreSql ? "key" : "[key]", userSetting.ID), null, param);
    }

    public async Task Delete(string userId, string key)
    {
      Dictionary<string, object> param = new Dictionary<string, object>()
      {
        ["@USERID"] = userId,
        ["@KEY"] = key
      };
      // Only the row in the default module is removed; settings with the same user and key under
      // another module remain.
      await QueryFactory.ExecuteAsync("\r\nDELETE FROM UserSetting\r\nWHERE\r\n    UserID = @USERID\r\nAND\r\n    Module = " + Constants.LiveUpdate.AssemblyNames.AlromexServer.QuotedString() + "\r\nAND\r\n    " + (ConnectionStringFactory.UsingPostgreSql ? "key" : "[key]") + " = @KEY \r\n", null, param);
    }
  }
