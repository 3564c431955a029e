/*
 * Reads and writes consultation records in CPCONSULT for a patient identified by CNO; the reads
 * only consider rows whose ACTIVE is '1'. The two single-record lookups pick the newest record of
 * a day by ordering SNO descending and keeping one row. The two fields at the end of the class
 * choose the row-limiting syntax for the database in use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Alromex.Framework.Common.Global.Constant;
using Alromex.Framework.Common.Global.Util;
using Alromex.Framework.Dao.DataBase;
using Alromex.Framework.Dao.Dapper.Factory;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository;

namespace Alromex.Framework.Dao.Dapper.Repository
{
    public class CpConsultDao : ICpConsultDao
    {
        /// <summary>
        /// The date is compared as year-month-day text, so the time of day in csDate is dropped;
        /// TOP 1 or LIMIT 1 leaves at most one row, which SingleOrDefault returns, or null if there
        /// is none.
        /// </summary>
        public CpConsult GetCpConsult(string cno, DateTime csDate)
        {
            return QueryFactory.Get<CpConsult>(
$@"
SELECT {top1HeadQuery} * 
FROM CPCONSULT
WHERE CNO = @Cno
AND CSDATE = {csDate.ToString("yyyy-MM-dd").QuotedString()}
AND ACTIVE = '1'
ORDER BY SNO DESC
{top1TailQuery}
;", new { Cno = cno }).SingleOrDefault();

        }

        async public Task<CpConsult> GetCpConsultAsync(string cno, DateTime csDate)
        {
            return (await QueryFactory.GetAsync<CpConsult>(
$@"
SELECT {top1HeadQuery} *
FROM CPCONSULT
WHERE CNO = @Cno
AND CSDATE = {csDate.ToString("yyyy-MM-dd").QuotedString()}
AND ACTIVE = '1'
ORDER BY SNO DESC
{top1TailQuery}
;", new { Cno = cno })).SingleOrDefault();
        }

        /// <summary>
        /// Returns consultations strictly before the given day, highest SNO first, with no row
        /// limit.
        /// </summary>
        async public Task<IEnumerable<CpConsult>> GetCpConsultsAsync(string cno, DateTime csDate)
        {
            return await QueryFactory.GetAsync<CpConsult>(
$@"
SELECT *
FROM CPCONSULT
WHERE CNO = @Cno
AND CSDATE < {csDate.ToString("yyyy-MM-dd").QuotedString()}
AND ACTIVE = '1'
ORDER BY SNO DESC
;", new { Cno = cno });
        }

        /// <summary>
        /// Only memo and adviser change, on the row chosen by SNO alone.
        /// </summary>
        async public Task<int> UpdateAsync(CpConsult cpConsult)
        {
            return await QueryFactory.ExecuteAsync(
$@"
UPDATE CPCONSULT
SET
    CONSULTMEMO = @ConsultMemo,
    ADVISER = @Adviser
WHERE
    SNO = {cpConsult.Sno.QuotedString()}
    ", null, new { cpConsult.ConsultMemo, cpConsult.Adviser });
        }

        async public Task<int> InsertAsync(CpConsult cpConsult)
        {
            return await QueryFactory.ExecuteAsync(
$@"
INSERT INTO CPCONSULT (
    CNO,
    CSDATE,
    CSTIME,
    CONSULTMEMO,
    ADVISER
)
VALUES (
    @Cno,
    {cpConsult.CsDate.QuotedString(false)},
    {cpConsult.CsTime.QuotedString()},
    @ConsultMemo,
    @Adviser
);", null, new { cpConsult.Cno, cpConsult.ConsultMemo, cpConsult.Adviser });
        }

        /// <summary>
        /// Both fields are set from ConnectionStringFactory.UsingPostgreSql when an instance is
        /// built: PostgreSQL gets LIMIT 1 after ORDER BY, other databases get TOP 1 after SELECT,
        /// and the unused field stays empty.
        /// </summary>
        private string top1HeadQuery = ConnectionStringFactory.UsingPostgreSql ? string.Empty : "TOP 1";
        private string top1TailQuery = ConnectionStringFactory.UsingPostgreSql ? "LIMIT 1" : string.Empty;
    }
}
