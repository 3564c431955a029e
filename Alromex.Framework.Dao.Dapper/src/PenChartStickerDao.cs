/*
 * Reads and writes stickers held in two tables, PenChartSticker for per-user stickers and
 * PenChartDefaultSticker for the default set, both mapped onto the PenChartSticker model. Category
 * lookups sort by UsedAt descending, and UpdateUsedAt stamps the current time, so using a sticker
 * moves it to the top of its category list. Only the user table is inserted into or deleted from;
 * the default table is only read and timestamped. The async methods return QueryFactory's task
 * directly without awaiting it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Alromex.Framework.Common.Global.Util;
using Alromex.Framework.Dao.Dapper.Factory;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository;

namespace Alromex.Framework.Dao.Dapper.Repository
{
    public class PenChartStickerDao : IPenChartStickerDao
    {
        public IEnumerable<PenChartSticker> GetAll()
        {
            return QueryFactory.Get<PenChartSticker>("SELECT * FROM PenChartSticker");
        }

        public PenChartSticker Get(int id)
        {
            string query = $@"
SELECT * FROM PenChartSticker
WHERE ID = {GlobalUtil.QuotedString(id)}
";
            return QueryFactory.Get<PenChartSticker>(query).FirstOrDefault();
        }

        /// <summary>
        /// Same lookup as Get, but against the default table. A null result means the id is not
        /// present there.
        /// </summary>
        public PenChartSticker GetDefault(int id)
        {
            string query = $@"
SELECT * FROM PenChartDefaultSticker
WHERE ID = {GlobalUtil.QuotedString(id)}
";
            return QueryFactory.Get<PenChartSticker>(query).FirstOrDefault();
        }

        /// <summary>
        /// Overload of GetAll that limits the result to stickers whose CreatedUserID matches
        /// userId.
        /// </summary>
        public Task<IEnumerable<PenChartSticker>> GetAll(string userId)
        {
            string query = $@"
SELECT * FROM PenChartSticker
WHERE CreatedUserID = {GlobalUtil.QuotedString(userId)}
";
            return QueryFactory.GetAsync<PenChartSticker>(query);
        }

        public Task<IEnumerable<PenChartSticker>> GetAllDefault()
        {
            string query = $@"
SELECT * FROM PenChartDefaultSticker
";
            return QueryFactory.GetAsync<PenChartSticker>(query);
        }

        /// <summary>
        /// Most recently used stickers come first. This ordering is what UpdateUsedAt feeds.
        /// </summary>
        public Task<IEnumerable<PenChartSticker>> GetStickers(int categoryId)
        {
            string query = $@"
SELECT * FROM PenChartSticker
WHERE CategoryId = {GlobalUtil.QuotedString(categoryId)}
ORDER BY UsedAt DESC
";
            return QueryFactory.GetAsync<PenChartSticker>(query);
        }

        public Task<IEnumerable<PenChartSticker>> GetStickersDefault(int categoryId)
        {
            string query = $@"
SELECT * FROM PenChartDefaultSticker
WHERE CategoryId = {GlobalUtil.QuotedString(categoryId)}
ORDER BY UsedAt DESC
";
            return QueryFactory.GetAsync<PenChartSticker>(query);
        }

        /// <summary>
        /// UsedAt is not written here, so a new sticker's place in the category order depends on
        /// the column default until UpdateUsedAt runs for it.
        /// </summary>
        public Task<int> Insert(PenChartSticker penChartSticker)
        {
            string query = $@"
INSERT INTO PenChartSticker (
    CategoryId,
    StickerHashPath,
    StickerUBRSPath,  
    ThumbnailHashPath,
    ThumbnailUBRSPath,
    CreatedUserID
)
VALUES (
    {GlobalUtil.QuotedString(penChartSticker.CategoryId)},
    {GlobalUtil.QuotedString(penChartSticker.StickerHashPath)},
    {GlobalUtil.QuotedString(penChartSticker.StickerUBRSPath)},
    {GlobalUtil.QuotedString(penChartSticker.ThumbnailHashPath)},
    {GlobalUtil.QuotedString(penChartSticker.ThumbnailUBRSPath)},
    {GlobalUtil.QuotedString(penChartSticker.CreatedUserID)}
);";

            return QueryFactory.ExecuteAsync(query);
        }

        /// <summary>
        /// isDefault chooses the table, so the id must belong to that table. DateTime.Now is local
        /// time and is formatted through the same true branch of QuotedString used for the other
        /// timestamps.
        /// </summary>
        public Task<int> UpdateUsedAt(int id, bool isDefault)
        {
            string query = $@"
UPDATE {(isDefault ? "PenChartDefaultSticker" : "PenChartSticker")}
SET
    UsedAt = {GlobalUtil.QuotedString(DateTime.Now, true)}
WHERE
    ID = {id}
";

            return QueryFactory.ExecuteAsync(query);
        }

        /// <summary>
        /// Hard delete from the user table only. Default stickers have no delete path here.
        /// </summary>
        public Task<int> Delete(int id )
        {
            string query = $@"
DELETE FROM
    PenChartSticker
WHERE
    ID = {id}
";

            return QueryFactory.ExecuteAsync(query);
        }
    }
}
