/*
 * Stores a favorite sample document per user in PenChartFavoriteSampleDoc, keyed by UserId, with
 * async read, insert, update and hard delete through QueryFactory.
 */
using System.Linq;
using System.Threading.Tasks;
using Alromex.Framework.Common.Global.Util;
using Alromex.Framework.Dao.Dapper.Factory;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository;

namespace Alromex.Framework.Dao.Dapper.Repository
{
    public class PenChartFavoriteSampleDocDao : IPenChartFavoriteSampleDocDao
    {
        /// <summary>
        /// Returns the first row for the user, or null when there is none. In that case InsertAsync
        /// is the call that creates one, since UpdateAsync only changes existing rows.
        /// </summary>
        public async Task<PenChartFavoriteSampleDoc> GetPenChartFavoriteSampleDocAsync(string userId)
        {
            string query = $@"
SELECT *
FROM PenChartFavoriteSampleDoc
WHERE UserId = {GlobalUtil.QuotedString(userId)}
;
";
            return (await QueryFactory.GetAsync<PenChartFavoriteSampleDoc>(query)).FirstOrDefault();
        }

        public async Task<int> InsertAsync(PenChartFavoriteSampleDoc penChartFavoriteSampleDoc)
        {
            string query = $@"
INSERT INTO PenChartFavoriteSampleDoc (
    UserId,
    SampleDoc
)
VALUES (
{GlobalUtil.QuotedString(penChartFavoriteSampleDoc.UserId)},
{GlobalUtil.QuotedString(penChartFavoriteSampleDoc.SampleDoc)}
);";

            return await QueryFactory.ExecuteAsync(query);
        }


        /// <summary>
        /// Matches on UserId alone, so every row for that user gets the new SampleDoc. If the user
        /// has no row, nothing changes.
        /// </summary>
        public async Task<int> UpdateAsync(PenChartFavoriteSampleDoc penChartFavoriteSampleDoc)
        {
            string query = $@"
UPDATE PenChartFavoriteSampleDoc
SET
    SampleDoc = {GlobalUtil.QuotedString(penChartFavoriteSampleDoc.SampleDoc)}
WHERE
    UserId = {GlobalUtil.QuotedString(penChartFavoriteSampleDoc.UserId)}
";
            return await QueryFactory.ExecuteAsync(query);
        }

        /// <summary>
        /// Removes the row outright, unlike the flag-based delete used for pen chart documents.
        /// </summary>
        public async Task<int> DeleteAsync(string userId)
        {
            string query = $@"
DELETE FROM PenChartFavoriteSampleDoc
WHERE UserId = {GlobalUtil.QuotedString(userId)}
";

            return await QueryFactory.ExecuteAsync(query);
        }
    }
}
