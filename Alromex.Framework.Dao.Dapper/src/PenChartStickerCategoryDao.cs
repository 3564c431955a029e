/*
 * Stores sticker categories per user in PenChartStickerCategory and reads a shared default set
 * from PenChartDefaultStickerCategory. Get is synchronous and returns the first row with the id,
 * or null. The other methods await QueryFactory's async calls and return the rows, or the int from
 * ExecuteAsync.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Alromex.Framework.Common.Global.Util;
using Alromex.Framework.Dao.Dapper.Factory;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository;

namespace Alromex.Framework.Dao.Dapper.Repository
{
    public class PenChartStickerCategoryDao : IPenChartStickerCategoryDao
    {
        public PenChartStickerCategory Get(int categoryId)
        {
            var penChartStickerCategory = QueryFactory.Get<PenChartStickerCategory>($@"
SELECT * FROM PenChartStickerCategory
WHERE id = {GlobalUtil.QuotedString(categoryId)}
").FirstOrDefault();

            return penChartStickerCategory;
        }

        public async Task<IEnumerable<PenChartStickerCategory>> GetAll(string userId)
        {
            // Returns only the categories created by userId, oldest CreatedAt first. The default
            // categories are not merged in; GetAllDefault fetches them separately.
            var penChartStickerCategories = await QueryFactory.GetAsync<PenChartStickerCategory>($@"
SELECT * FROM PenChartStickerCategory
WHERE CreatedUserID = {GlobalUtil.QuotedString(userId)}
ORDER BY CreatedAt
");
            return penChartStickerCategories;
        }

        public async Task<IEnumerable<PenChartStickerCategory>> GetAllDefault()
        {
            var penChartStickerCategories = await QueryFactory.GetAsync<PenChartStickerCategory>($@"
SELECT * FROM PenChartDefaultStickerCategory
");
            return penChartStickerCategories;
        }

        public async Task<int> Insert(string name, string userId)
        {
            // Only Name and CreatedUserID are supplied, so ID and CreatedAt are not set here.
            // Nothing in this insert stops the same name from being added twice for one user.
            var affectedRows = await QueryFactory.ExecuteAsync($@"
INSERT INTO PenChartStickerCategory (
    Name,
    CreatedUserID
)
VALUES (
    {GlobalUtil.QuotedString(name)},
    {GlobalUtil.QuotedString(userId)}
);");

            return affectedRows;
        }

        public async Task<int> Update(int id, string name)
        {
            // Update and Delete match on ID alone and do not check CreatedUserID, so any caller
            // with the id can change or remove the category.
            var affectedRows = await QueryFactory.ExecuteAsync($@"
UPDATE PenChartStickerCategory
SET
    Name = {GlobalUtil.QuotedString(name)}
WHERE
    ID = {id}");

            return affectedRows;
        }

        public async Task<int> Delete(int id)
        {
            var affectedRows = await QueryFactory.ExecuteAsync($@"
DELETE FROM
    PenChartStickerCategory
WHERE
    ID = {id}
");

            return affectedRows;
        }
    }
}
