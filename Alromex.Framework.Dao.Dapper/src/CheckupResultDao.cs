/*
 * Reads and writes CheckupResult rows by building SQL text with interpolated values and passing it
 * to QueryFactory, which runs it and maps columns onto CheckupResult. Integer values go into the
 * text as they are, while strings and the date first pass through QuotedString. Rows can be read
 * by a checkup and category-detail pair, by one checkup, by an inclusive checkup range, or all at
 * once. Updates and deletes find the row by ID.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Alromex.Framework.Common.Global.Util;
using Alromex.Framework.Dao.Dapper.Factory;
using Alromex.Framework.Dao.Model.Checkup;
using Alromex.Framework.Dao.Repository;
using System.Linq;

namespace Alromex.Framework.Dao.Dapper.Repository
{
    public class CheckupResultDao : ICheckupResultDao
    {
        public CheckupResult GetCheckupResult(int checkupId, int categoryDetailCode)
        {
            // FirstOrDefault returns null when no row matches the pair, and only the first row
            // when several do.
            return QueryFactory.Get<CheckupResult>($"SELECT * FROM CheckupResult WHERE CheckupId = {checkupId} AND CategoryDetailCodeID = {categoryDetailCode}").FirstOrDefault();
        }
        public IEnumerable<CheckupResult> GetAll()
        {
            // Unlike the other reads, this call passes three extra arguments (null, null, false)
            // to QueryFactory.Get.
            return QueryFactory.Get<CheckupResult>("SELECT * FROM CheckupResult;", null, null, false);
        }

        public IEnumerable<CheckupResult> GetAllByCheckupId(int checkupId)
        {
            return QueryFactory.Get<CheckupResult>($"SELECT * FROM CheckupResult WHERE CheckupID = {checkupId};");
        }

        public IEnumerable<CheckupResult> GetAllByCheckupIdRange(int startCheckupId, int endCheckupId)
        {
            // SQL BETWEEN includes both ends, so 5 and 7 return checkups 5, 6 and 7, and a start
            // above the end returns no rows.
            return QueryFactory.Get<CheckupResult>($"SELECT * FROM CheckupResult WHERE CheckupID BETWEEN {startCheckupId} AND {endCheckupId};");
        }

        public async Task<IEnumerable<CheckupResult>> GetAllAsync(int checkupId)
        {
            return await QueryFactory.GetAsync<CheckupResult>($"SELECT * FROM CheckupResult WHERE CheckupID = {checkupId};");
        }

        public int Insert(CheckupResult entity)
        {
            // Returns the value QueryFactory.Execute gives back. ID is not in the column list, so
            // the database supplies it.
            return QueryFactory.Execute($@"
INSERT INTO CheckupResult (
    CheckupID,
    CategoryDetailCodeID,
    Questions,
    Results,
    Decisions,
    ResultStatusCodeID,
    ModifiedUserID,
    ModifiedDateTime
)
VALUES (
    {entity.CheckupID},
    {entity.CategoryDetailCodeID},
    {entity.Questions.QuotedString()},
    {entity.Results.QuotedString()},
    {entity.Decisions.QuotedString()},
    {entity.ResultStatusCodeID},
    {entity.ModifiedUserID.QuotedString()},
    {entity.ModifiedDateTime.QuotedString(true)}
);");
        }

        public void Update(CheckupResult entity)
        {
            // CheckupID is not in the SET list, so an update cannot move a row to another checkup.
            // The row is matched by ID alone.
            QueryFactory.Execute($@"
UPDATE CheckupResult
SET
    CategoryDetailCodeID = {entity.CategoryDetailCodeID},
    Questions = {entity.Questions.QuotedString()},
    Results = {entity.Results.QuotedString()},
    Decisions = {entity.Decisions.QuotedString()},
    ResultStatusCodeID = {entity.ResultStatusCodeID},
    ModifiedUserID = {entity.ModifiedUserID.QuotedString()},
    ModifiedDateTime = {entity.ModifiedDateTime.QuotedString(true)}
WHERE
    ID = {entity.ID};
");
        }

        public void Delete(CheckupResult entity)
        {
            // Only entity.ID is read, so the other fields of the passed entity do not affect which
            // row is removed.
            QueryFactory.Execute($"DELETE FROM CheckupResult WHERE ID = {entity.ID};");
        }
    }
}
