/*
 * Loads every EXAMCODE row, adds its JUMSU score columns, and adds six rates looked up in the RATE
 * table. Each rate is a correlated subquery that takes the newest GRATE whose SDATE is not after
 * one of the exam code's SDATE1, SDATE2 or SDATE3. JGUBUN 1 gives the SMALL_ columns and JGUBUN 2
 * gives the MIDDLE_ columns. The LEFT OUTER JOIN keeps exam codes that have no JUMSU row, leaving
 * their score columns null.
 */
using System.Collections.Generic;
using Alromex.Framework.Common.Global.Util;
using Alromex.Framework.Dao.Dapper.Factory;
using Alromex.Framework.Dao.DataBase;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository;

namespace Alromex.Framework.Dao.Dapper.Repository
{
    public class ExamCodeWithActingScoreDao : IExamCodeWithActingScoreDao
    {
        public IEnumerable<ExamCodeWithActingScore> GetAll()
        {
            // The syntax for limiting rows depends on the database. When
            // ConnectionStringFactory.UsingPostgreSql is set, TOP 1 is left out and LIMIT 1 goes
            // after ORDER BY; otherwise TOP 1 follows SELECT. Either way each subquery yields at
            // most one value, or NULL when no rate qualifies.
            var top1 = ConnectionStringFactory.UsingPostgreSql ? string.Empty : "TOP 1";
            var limit1 = ConnectionStringFactory.UsingPostgreSql ? "LIMIT 1" : string.Empty;
            
            // The GNAME literal goes through QuotedString like other string values, and the same
            // filter is repeated in all six subqueries.
            return QueryFactory.Get<ExamCodeWithActingScore>(@"
SELECT 
    E.*,
    SJUMSU1,
    SJUMSU2,
    SJUMSU3,
    IJUMSU1,
    IJUMSU2,
    IJUMSU3,
    JJUMSU1,
    JJUMSU2,
    JJUMSU3,
    (SELECT " + top1 + " GRATE FROM RATE WHERE GNAME = " + "단가".QuotedString() + @" AND SDATE <= E.SDATE1 AND JGUBUN = 1 ORDER BY SDATE DESC " + limit1 + @") AS SMALL_GRATE1,
    (SELECT " + top1 + " GRATE FROM RATE WHERE GNAME = " + "단가".QuotedString() + @" AND SDATE <= E.SDATE2 AND JGUBUN = 1 ORDER BY SDATE DESC " + limit1 + @") AS SMALL_GRATE2,
    (SELECT " + top1 + " GRATE FROM RATE WHERE GNAME = " + "단가".QuotedString() + @" AND SDATE <= E.SDATE3 AND JGUBUN = 1 ORDER BY SDATE DESC " + limit1 + @") AS SMALL_GRATE3,
    (SELECT " + top1 + " GRATE FROM RATE WHERE GNAME = " + "단가".QuotedString() + @" AND SDATE <= E.SDATE1 AND JGUBUN = 2 ORDER BY SDATE DESC " + limit1 + @") AS MIDDLE_GRATE1,
    (SELECT " + top1 + " GRATE FROM RATE WHERE GNAME = " + "단가".QuotedString() + @" AND SDATE <= E.SDATE2 AND JGUBUN = 2 ORDER BY SDATE DESC " + limit1 + @") AS MIDDLE_GRATE2,
    (SELECT " + top1 + " GRATE FROM RATE WHERE GNAME = " + "단가".QuotedString() + @" AND SDATE <= E.SDATE3 AND JGUBUN = 2 ORDER BY SDATE DESC " + limit1 + @") AS MIDDLE_GRATE3
FROM EXAMCODE E 
LEFT OUTER JOIN JUMSU J
    ON E.UCODE = J.UCODE");
        }
    }
}
