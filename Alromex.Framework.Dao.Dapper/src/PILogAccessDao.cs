/*
 * Reads, inserts and deletes PILOG_ACCESS rows synchronously through QueryFactory. The lookup
 * builds its row limit for the current dialect from ConnectionStringFactory.UsingPostgreSql.
 * Insert and delete take a PILogAccess entity and throw ArgumentNullException for null before any
 * SQL is built.
 */
using System;
using System.Linq;
using Alromex.Framework.Dao.Dapper.Factory;
using Alromex.Framework.Common.Global.Util;
using Alromex.Framework.Dao.DataBase;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository;

namespace Alromex.Framework.Dao.Dapper.Repository
{
    public class PILogAccessDao : IPILogAccessDao
    {
        public PILogAccess GetLatestSuccessPILogAccessByProgramAndIp(string programName,
                                                                     string ip
                                                                    )
        {
            // Exactly one of topN and limit holds text. On PostgreSQL the query ends with LIMIT 1;
            // otherwise it starts with SELECT TOP 1, and the unused placeholder adds only
            // whitespace.
            var topN = ConnectionStringFactory.UsingPostgreSql ? string.Empty : "TOP 1";
            var limit = ConnectionStringFactory.UsingPostgreSql ? "LIMIT 1" : string.Empty;

            // Among rows with RESULT = 1 for the given program and PC IP, the newest
            // ACCESS_DATETIME comes first, and SNO DESC breaks ties between equal timestamps.
            // FirstOrDefault gives null when nothing matches.
            var piLogAccess = QueryFactory.Get<PILogAccess>($@"
SELECT {topN} *
FROM PILOG_ACCESS
WHERE PROGNAME = {GlobalUtil.QuotedString(programName)}
AND PCIP = {GlobalUtil.QuotedString(ip)}
AND RESULT = 1
ORDER BY ACCESS_DATETIME DESC, SNO DESC
{limit}
;",
                                                            transaction: null,
                                                            buffered: true
                                                           ).FirstOrDefault();

            return piLogAccess;
        }

        public int Insert(PILogAccess entity)
        {
            if (entity == null)
            {
                throw new ArgumentNullException($"Invalid Parameter entity : null");
            }

            // SNO is not in the column list, so the new row's SNO is not taken from the entity.
            // AccessDateTime is quoted with the true flag of QuotedString.
            var insertedRowCount = QueryFactory.Execute($@"
INSERT INTO PILOG_ACCESS (
    PROGNAME,
    USERID,
    PCIP,
    ACCESS_DATETIME,
    RESULT
)
VALUES (
    {GlobalUtil.QuotedString(entity.ProgName)},
    {GlobalUtil.QuotedString(entity.UserId)},
    {GlobalUtil.QuotedString(entity.PcIp)},
    {GlobalUtil.QuotedString(entity.AccessDateTime, true)},
    {entity?.Result}
);
"
                                                       );

            return insertedRowCount;
        }

        public void Delete(PILogAccess entity)
        {
            if (entity == null)
            {
                throw new ArgumentNullException($"Invalid Parameter entity : null");
            }

            // The row is found by SNO alone, so the entity must carry the SNO of an existing row;
            // its other fields play no part.
            QueryFactory.Execute($@"DELETE FROM PILOG_ACCESS WHERE SNO = {entity.SNo};");
        }
    }
}
