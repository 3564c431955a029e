/*
 * Reads every SUGACODE row joined with its JUMSU score columns and YAKGALIB code, and adds six
 * unit rates looked up from RATE for each row. The SQL text changes with
 * ConnectionStringFactory.UsingPostgreSql, so one method serves two database dialects.
 */
using System.Collections.Generic;
using Alromex.Framework.Common.Global.Util;
using Alromex.Framework.Dao.DataBase;
using Alromex.Framework.Dao.Dapper.Factory;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository;

namespace Alromex.Framework.Dao.Dapper.Repository
{
    public class SugaCodeWithActingScoreDao : ISugaCodeWithActingScoreDao
    {
        public IEnumerable<SugaCodeWithActingScore> GetAll()
        {
            // Only one of these two keywords is non-empty. PostgreSQL limits a subquery with a
            // trailing LIMIT 1, and the other dialect uses TOP 1 after SELECT, so each subquery
            // gets exactly one row-limiting form.
            var topKeyword = ConnectionStringFactory.UsingPostgreSql ? string.Empty : "TOP 1";
            var limitKeyword = ConnectionStringFactory.UsingPostgreSql ? "LIMIT 1" : string.Empty;

            // Each subquery takes the GRATE of the latest RATE row whose SDATE is on or before one
            // of the row's dates SDATE1–3. JGUBUN 1 fills the SMALL_ columns and JGUBUN 2 fills
            // the MIDDLE_ columns, and a date with no earlier rate gives null. The LEFT joins keep
            // SUGACODE rows that have no JUMSU or YAKGALIB match, with those columns null.
            return QueryFactory.Get<SugaCodeWithActingScore>($@"
SELECT 
    S.*,
    YL.CINGCODE,
    SJUMSU1,
    SJUMSU2,
    SJUMSU3,
    IJUMSU1,
    IJUMSU2,
    IJUMSU3,
    JJUMSU1,
    JJUMSU2,
    JJUMSU3,
    (SELECT {topKeyword} GRATE FROM RATE WHERE GNAME = {GlobalUtil.QuotedString("단가")} AND SDATE <= S.SDATE1 AND JGUBUN = 1 ORDER BY SDATE DESC {limitKeyword}) AS SMALL_GRATE1,
    (SELECT {topKeyword} GRATE FROM RATE WHERE GNAME = {GlobalUtil.QuotedString("단가")} AND SDATE <= S.SDATE2 AND JGUBUN = 1 ORDER BY SDATE DESC {limitKeyword}) AS SMALL_GRATE2,
    (SELECT {topKeyword} GRATE FROM RATE WHERE GNAME = {GlobalUtil.QuotedString("단가")} AND SDATE <= S.SDATE3 AND JGUBUN = 1 ORDER BY SDATE DESC {limitKeyword}) AS SMALL_GRATE3,
    (SELECT {topKeyword} GRATE FROM RATE WHERE GNAME = {GlobalUtil.QuotedString("단가")} AND SDATE <= S.SDATE1 AND JGUBUN = 2 ORDER BY SDATE DESC {limitKeyword}) AS MIDDLE_GRATE1,
    (SELECT {topKeyword} GRATE FROM RATE WHERE GNAME = {GlobalUtil.QuotedString("단가")} AND SDATE <= S.SDATE2 AND JGUBUN = 2 ORDER BY SDATE DESC {limitKeyword}) AS MIDDLE_GRATE2,
    (SELECT {topKeyword} GRATE FROM RATE WHERE GNAME = {GlobalUtil.QuotedString("단가")} AND SDATE <= S.SDATE3 AND JGUBUN = 2 ORDER BY SDATE DESC {limitKeyword}) AS MIDDLE_GRATE3
FROM SUGACODE S
LEFT OUTER JOIN JUMSU J
    ON S.UCODE = J.UCODE
LEFT OUTER JOIN YAKGALIB YL
    ON S.CGCODE = YL.CGCODE");
        }
    }
}
