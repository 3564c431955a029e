/*
 * Reads and updates CPPROCEDURE rows through QueryFactory. Each query is built as SQL text:
 * numbers, years and dates are spliced in through GlobalUtil.QuotedString, while the string values
 * (CNO, ACTOR, COMMENTMEMO) go in as named parameters in a dictionary. Synchronous methods return
 * QueryFactory.Get directly, and async ones await GetAsync or ExecuteAsync.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Alromex.Framework.Common.Global.Constant;
using Alromex.Framework.Common.Global.Util;
using Alromex.Framework.Dao.Dapper.Factory;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository;

namespace Alromex.Framework.Dao.Dapper.Repository
{
    public class CpProcedureDao : ICpProcedureDao
    {
        /// <summary>
        /// Returns every procedure row whose WNO equals the given number. There is no year or date
        /// filter.
        /// </summary>
        public IEnumerable<CpProcedure> GetCpProcedures(int wno)
        {
            var query = @"
SELECT *
FROM CPPROCEDURE
WHERE WNO = " + GlobalUtil.QuotedString(wno) + @"
;";

            return QueryFactory.Get<CpProcedure>(query);
        }

        /// <summary>
        /// Matches one TRYEAR and any WNO in the array. For example, wnos {5, 7} gives "WNO IN
        /// (5,7)". An empty array puts Constants.Literals.NullString in the list instead, because
        /// "IN ()" with nothing inside is not valid SQL.
        /// </summary>
        public IEnumerable<CpProcedure> GetCpProcedures(int year, int[] wnos)
        {
            var query = @"
SELECT *
FROM CPPROCEDURE
WHERE TRYEAR = " + GlobalUtil.QuotedString(year) + @" AND WNO IN (" + (wnos.Length == 0 ? Constants.Literals.NullString : string.Join(",", wnos)) + @")
;";

            return QueryFactory.Get<CpProcedure>(query);
        }

        /// <summary>
        /// Matches INDATE exactly against the calendar day of jsDateTime, formatted yyyy-MM-dd, so
        /// its time of day is ignored.
        /// </summary>
        public async Task<IEnumerable<CpProcedure>> GetJsDateCpProcedureAsync(string cno, System.DateTime jsDateTime)
        {
            var query = @"
SELECT *
FROM CPPROCEDURE
WHERE CNO = @Cno
AND INDATE = " + GlobalUtil.QuotedString(jsDateTime.ToString("yyyy-MM-dd")) + @"
;";

            var param = new Dictionary<string, object>
            {
                { "@Cno", cno }
            };

            return await QueryFactory.GetAsync<CpProcedure>(query, param);
        }

        /// <summary>
        /// Same filter as GetJsDateCpProcedureAsync but with "&lt;", so it returns only procedures
        /// dated on earlier days and excludes the given day itself.
        /// </summary>
        public async Task<IEnumerable<CpProcedure>> GetCpProceduresAsync(string cno, System.DateTime jsDateTime)
        {
            var query = @"
SELECT *
FROM CPPROCEDURE
WHERE CNO = @Cno
AND INDATE < " + GlobalUtil.QuotedString(jsDateTime.ToString("yyyy-MM-dd")) + @"
;";

            var param = new Dictionary<string, object>
            {
                { "@Cno", cno }
            };

            return await QueryFactory.GetAsync<CpProcedure>(query, param);
        }

        /// <summary>
        /// Rewrites the progress fields of the one row chosen by SNO. It returns the int from
        /// QueryFactory.ExecuteAsync, and it passes null for its second argument.
        /// </summary>
        public async Task<int> UpdateAsync(CpProcedure cpProcedure)
        {
            var query = @"
UPDATE CPPROCEDURE
SET
    TURN = " + GlobalUtil.QuotedString(cpProcedure.Turn) + @",
    TOTAL = " + GlobalUtil.QuotedString(cpProcedure.Total) + @",
    ACTOR = @Actor,
    COMMENTMEMO = @CommentMemo,
    DONE = " + GlobalUtil.QuotedString(cpProcedure.Done) + @"
WHERE
    SNO = " + GlobalUtil.QuotedString(cpProcedure.Sno) + @"
    ";

            var param = new Dictionary<string, object>
            {
                { "@Actor", cpProcedure.Actor },
                { "@CommentMemo", cpProcedure.CommentMemo }
            };

            return await QueryFactory.ExecuteAsync(query, null, param);
        }
    }
}
