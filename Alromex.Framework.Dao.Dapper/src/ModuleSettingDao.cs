/*
 * Reads and writes ModuleSetting rows, each tied to a user, module and type, and runs SQL handed
 * in as text or read from a file. Every statement is built as a string, with values passed through
 * GlobalUtil.QuotedString, and is sent to the static QueryFactory. The class therefore holds no
 * state of its own. The raw-query methods turn QueryFactory's integer result into the codes
 * callers see: non-negative results stay positive, and negative ones become one of two error
 * constants.
 */
using System.IO;
using Alromex.Framework.Common.Global.Constant;
using System.Collections.Generic;
using System.Linq;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository;
using Alromex.Framework.Dao.Dapper.Factory;
using Alromex.Framework.Common.Global.Util;

namespace Alromex.Framework.Dao.Dapper.Repository {
    public class ModuleSettingDao : IModuleSettingDao {

        #region 재정의

        public int Insert(ModuleSetting entity) {
            var query = $@"
INSERT INTO ModuleSetting
(
    UserID,
    Module,
    Type,
    Value,
    ModifiedDateTime
)
VALUES
(
    {GlobalUtil.QuotedString(entity.UserID)},
    {GlobalUtil.QuotedString(entity.Module)},
    {GlobalUtil.QuotedString(entity.Type)},
    {GlobalUtil.QuotedString(entity.Value)},
    {GlobalUtil.QuotedString(entity.ModifiedDateTime)}
);
";
            return QueryFactory.Execute(query);
        }

        /// <summary>
        /// Rewrites every column of the row whose ID matches, including UserID, Module and Type. ID
        /// is spliced in directly rather than through QuotedString.
        /// </summary>
        public void Update(ModuleSetting entity) {
            var query = $@"
UPDATE ModuleSetting
SET
    UserID = {GlobalUtil.QuotedString(entity.UserID)},
    Module = {GlobalUtil.QuotedString(entity.Module)},
    Type = {GlobalUtil.QuotedString(entity.Type)},
    Value = {GlobalUtil.QuotedString(entity.Value)},
    ModifiedDateTime = {GlobalUtil.QuotedString(entity.ModifiedDateTime)}
WHERE ID = {entity.ID}
;
";
            QueryFactory.Execute(query);
        }

        public void Delete(ModuleSetting entity) {
            QueryFactory.Execute($@"DELETE FROM ModuleSetting WHERE ID = {entity.ID};");
        }

        #endregion

        #region 조회

        public IEnumerable<ModuleSetting> GetModuleSettings(
            string userID,
            string module,
            string type
        ) {
            var query = $@"
SELECT *
FROM ModuleSetting
WHERE UserID = {GlobalUtil.QuotedString(userID)}
AND Module = {GlobalUtil.QuotedString(module)}
AND Type = {GlobalUtil.QuotedString(type)}
ORDER BY ID
;
";
            return QueryFactory.Get<ModuleSetting>(query);
        }

        public ModuleSetting GetLastModuleSetting(
            string userID,
            string module,
            string type
        ) {
            // Rows come back ordered by ID, so the last one is the matching setting with the
            // highest ID. When no row matches, the result is the default value.
            return GetModuleSettings(userID, module, type).LastOrDefault();
        }

        #endregion

        #region 실행

        public IEnumerable<ModuleSetting> GetAll() {
            return QueryFactory.Get<ModuleSetting>("SELECT * FROM ModuleSetting");
        }

        public int ExecuteQueryFile(string filePath) {
            var query = File.ReadAllText(filePath);
            var result = QueryFactory.Execute(query);
            // A zero result is mapped to int.MaxValue, so a successful run that reports zero still
            // returns a positive number. For example, 0 becomes int.MaxValue and 5 stays 5.
            if (result >= 0) {
                return result == 0 ? int.MaxValue : result;
            }
            // Among negative results, only the negated TableLocked code becomes
            // IntendedQueryError. Any other negative result becomes QueryError.
            return result == Constants.Numbers.Errors.TableLocked * -1
                ? Constants.Numbers.Errors.IntendedQueryError
                : Constants.Numbers.Errors.QueryError;
        }

        public bool ExecuteQueryFileTransaction(string filePath) {
            var query = File.ReadAllText(filePath);
            var result = QueryFactory.ExecuteTransaction(query);
            return result >= 0;
        }

        public int ExecuteQuery(string query) {
            // Uses the same result mapping as ExecuteQueryFile, but sends the text through
            // ExecuteDdl instead of Execute.
            var result = QueryFactory.ExecuteDdl(query);
            if (result >= 0) {
                return result == 0 ? int.MaxValue : result;
            }
            return result == Constants.Numbers.Errors.TableLocked * -1
                ? Constants.Numbers.Errors.IntendedQueryError
                : Constants.Numbers.Errors.QueryError;
        }

        public bool ExecuteQueryTransaction(string query) {
            var result = QueryFactory.ExecuteTransaction(query);
            return result >= 0;
        }

        #endregion
    }
}
