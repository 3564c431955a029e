/*
 * Looks up SYSTABLE entries by table name, either one exact name or every name starting with a
 * prefix, with case ignored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dapper;
using Alromex.Framework.Common.Global.Util;
using Alromex.Framework.Dao.Dapper.Factory;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository;

namespace Alromex.Framework.Dao.Dapper.Repository
{
    public class SysTableDao : ISysTableDao
    {
        /// <summary>
        /// MatchNamesWithUnderscores is a static Dapper setting. Setting it here lets columns such
        /// as TABLE_NAME map to properties without underscores, and it stays on for all Dapper
        /// mapping in the process.
        /// </summary>
        public SysTableDao()
        {
            DefaultTypeMap.MatchNamesWithUnderscores = true;
        }

        public SysTable Get(string id)
        {
            if (string.IsNullOrWhiteSpace(id)) { throw new ArgumentNullException("Invalid Parameter id : null"); }

            // Both sides are upper-cased, so the match ignores case. SingleOrDefault returns null
            // when no table matches and throws on more than one match.
            var results = QueryFactory.Get<SysTable>($@"
SELECT *
FROM SYSTABLE
WHERE UPPER(TABLE_NAME) = {GlobalUtil.QuotedString(id.ToUpper())}
;");

            return results.SingleOrDefault();
        }

        public IEnumerable<SysTable> GetSysTablesStartWith(string tableName)
        {
            if (string.IsNullOrWhiteSpace(tableName)) { throw new ArgumentNullException("Invalid Parameter tableName : null"); }

            // The prefix is upper-cased and gets a trailing %, so "sutak" becomes LIKE 'SUTAK%'.
            return QueryFactory.Get<SysTable>($@"
SELECT *
FROM SYSTABLE
WHERE UPPER(TABLE_NAME) LIKE {GlobalUtil.QuotedString($"{tableName.ToUpper()}%")}
;");
        }
    }
}
