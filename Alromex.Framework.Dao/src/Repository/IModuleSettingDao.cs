/*
 * ModuleSetting CRUD filtered by user, module and type, plus running query text from a string or a
 * file, each in a plain and a transactional form.
 */
using System.Collections.Generic;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository.Base;

namespace Alromex.Framework.Dao.Repository
{
  public interface IModuleSettingDao : IDaoAll<ModuleSetting>, IDaoInsertable<ModuleSetting>, IDaoUpdatable<ModuleSetting>, IDaoDeletable<ModuleSetting>
  {
    IEnumerable<ModuleSetting> GetModuleSettings(string userID, string module, string type);
    ModuleSetting GetLastModuleSetting(string userID, string module, string type);
    int ExecuteQueryFile(string filePath);
    /// <summary>
    /// Returns a bool outcome instead of the int count the plain form returns.
    /// </summary>
    bool ExecuteQueryFileTransaction(string filePath);
    int ExecuteQuery(string query);
    bool ExecuteQueryTransaction(string query);
  }
}
