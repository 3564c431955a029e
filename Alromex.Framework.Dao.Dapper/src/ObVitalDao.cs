/*
 * Reads and writes ObVital rows by building SQL text with values passed through QuotedString and
 * running it via QueryFactory. Reads filter by chart number, date, time or OVNO and sort newest
 * first. The single-row lookups use SingleOrDefault, so they return null when nothing matches and
 * throw when more than one row does. Insert and Update write the same seventeen data columns, with
 * dates as yyyy-MM-dd and times as hh:mm:ss. Update and Delete find the row by OVNO.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using Alromex.Framework.Common.Global.Util;
using Alromex.Framework.Dao.Dapper.Factory;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository;

namespace Alromex.Framework.Dao.Dapper.Repository
{
    public class ObVitalDao : IObVital
    {
        /// <summary>
        /// Insert pairs these names by position with placeholders {1} to {17}, so adding or
        /// reordering a column means changing both lists. OVNO is not listed.
        /// </summary>
        private const string Columns = @"
    CNO, INDATE, LMP, EDC, ND, CS, 
    CHILDS, ETCMEMO, SITMP, ITMP, STMP, 
    NAME1, NAME2, NAME3, NAME4, NAME5, 
    INTIME
";

        public IEnumerable<ObVital> GetObVitals()
        {
            return QueryFactory.Get<ObVital>(@"
SELECT  *
FROM ObVital
ORDER BY CNO, INDATE DESC, INTIME DESC
;");
        }

        public IEnumerable<ObVital> GetObVitals(string chartNo)
        {
            return QueryFactory.Get<ObVital>($@"
SELECT  *
FROM ObVital
WHERE CNO = {chartNo.QuotedString()}
ORDER BY INDATE DESC, INTIME DESC
;");
        }

        public IEnumerable<ObVital> GetObVitals(string chartNo, DateTime inDate)
        {
            return QueryFactory.Get<ObVital>($@"
SELECT  *
FROM ObVital
WHERE CNO = {chartNo.QuotedString()}
AND INDATE = {inDate.ToString("yyyy-MM-dd").QuotedString()}
ORDER BY INTIME DESC
;");
        }

        /// <summary>
        /// Matches the time to the second. Two rows sharing chart, date and second make
        /// SingleOrDefault throw.
        /// </summary>
        public ObVital GetObVital(string chartNo, DateTime inDate, TimeSpan inTime)
        {
            return QueryFactory.Get<ObVital>($@"
SELECT  *
FROM ObVital
WHERE CNO = {chartNo.QuotedString()}
AND INDATE = {inDate.ToString("yyyy-MM-dd").QuotedString()}
AND INTIME = {inTime.ToString(@"hh\:mm\:ss").QuotedString()}
ORDER BY OVNO
;").SingleOrDefault();
        }

        /// <summary>
        /// The int key is written unquoted into the WHERE clause.
        /// </summary>
        public ObVital GetObVital(int sequence)
        {
            return QueryFactory.Get<ObVital>($@"
SELECT  *
FROM ObVital
WHERE OVNO = {sequence}
;").SingleOrDefault();
        }

        /// <summary>
        /// Rejects null before any SQL is built and returns QueryFactory.Execute's result
        /// unchanged.
        /// </summary>
        public int Insert(ObVital entity)
        {
            if (entity == null)
            {
                throw new ArgumentNullException("Invalid Parameter entity : null");
            }

            // {0} receives the Columns list and {1} to {17} the quoted values, in Columns order.
            const string query = @"
INSERT INTO ObVital(
    {0}
)
VALUES (
    {1},
    {2},
    {3},
    {4},
    {5},
    {6},
    {7},
    {8},
    {9},
    {10},
    {11},
    {12},
    {13},
    {14},
    {15},
    {16},
    {17}
)
;";

            var queryEntity = string.Format(query,
                Columns,
                entity.Cno.QuotedString(),
                entity.Indate.ToString("yyyy-MM-dd").QuotedString(),
                (entity.Lmp?.ToString("yyyy-MM-dd")).QuotedString(),
                (entity.Edc?.ToString("yyyy-MM-dd")).QuotedString(),
                entity.Nd,
                entity.Cs,
                entity.Childs.QuotedString(),
                entity.Etcmemo.QuotedString(),
                entity.Sitmp.QuotedString(),
                entity.Itmp.QuotedString(),
                entity.Stmp.QuotedString(),
                entity.Name1.QuotedString(),
                entity.Name2.QuotedString(),
                entity.Name3.QuotedString(),
                entity.Name4.QuotedString(),
                entity.Name5.QuotedString(),
                entity.Intime.ToString(@"hh\:mm\:ss").QuotedString()
                );

            return QueryFactory.Execute(queryEntity);
        }

        public void Update(ObVital entity)
        {
            if (entity == null)
            {
                throw new ArgumentNullException("Invalid Parameter entity : null");
            }

            // Every column is overwritten, CNO included. Indexes run one lower than in Insert
            // because there is no column-list slot, and OVNO takes {17}.
            const string query = @"
UPDATE ObVital
SET
    CNO = {0},
    INDATE = {1},
    LMP = {2},
    EDC = {3},
    ND = {4},
    CS = {5},
    CHILDS = {6},
    ETCMEMO = {7},
    SITMP = {8},
    ITMP = {9},
    STMP = {10},
    NAME1 = {11},
    NAME2 = {12},
    NAME3 = {13},
    NAME4 = {14},
    NAME5 = {15},
    INTIME = {16}
WHERE OVNO = {17}
;";

            var queryEntity = string.Format(query,
                entity.Cno.QuotedString(),
                entity.Indate.ToString("yyyy-MM-dd").QuotedString(),
                (entity.Lmp?.ToString("yyyy-MM-dd")).QuotedString(),
                (entity.Edc?.ToString("yyyy-MM-dd")).QuotedString(),
                entity.Nd,
                entity.Cs,
                entity.Childs.QuotedString(),
                entity.Etcmemo.QuotedString(),
                entity.Sitmp.QuotedString(),
                entity.Itmp.QuotedString(),
                entity.Stmp.QuotedString(),
                entity.Name1.QuotedString(),
                entity.Name2.QuotedString(),
                entity.Name3.QuotedString(),
                entity.Name4.QuotedString(),
                entity.Name5.QuotedString(),
                entity.Intime.ToString(@"hh\:mm\:ss").QuotedString(),
                entity.Ovno
                );

            QueryFactory.Execute(queryEntity);
        }

        public void Delete(ObVital entity)
        {
            if (entity == null)
            {
                throw new ArgumentNullException("Invalid Parameter entity : null");
            }

            // Both OVNO and CNO must match, so an entity whose Cno differs from the stored row
            // deletes nothing.
            var queryEntity = $@"
DELETE FROM ObVital
WHERE OVNO = {entity.Ovno}
AND CNO = {entity.Cno.QuotedString()}
;";

            QueryFactory.Execute(queryEntity);
        }
    }
}
