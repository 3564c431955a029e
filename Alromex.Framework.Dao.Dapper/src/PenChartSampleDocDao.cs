/*
 * Keeps PenChartSampleDoc rows, looked up by ID, by file path, or by a name search within a type.
 * Sync and async variants share the private SQL builders. Most statements are text with values
 * passed through GlobalUtil.QuotedString; only the search binds @TYPE and @NAME as parameters.
 * Updating changes the passed entity, because the update builder increments its Version while
 * composing the SQL.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;
using Dapper;
using Alromex.Framework.Common.Global.Constant;
using Alromex.Framework.Common.Global.Util;
using Alromex.Framework.Dao.Dapper.Factory;
using Alromex.Framework.Dao.Dapper.ViewModel;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository;
using Alromex.Framework.Dao.Repository.Base;

namespace Alromex.Framework.Dao.Dapper.Repository
{
    public class PenChartSampleDocDao : IPenChartSampleDocDao
    {
        #region 조회

        public IEnumerable<PenChartSampleDoc> GetAll() {
            return QueryFactory.Get<PenChartSampleDoc>(GetAllQuery());
        }

        public PenChartSampleDoc Get(string id) {
            // SingleOrDefault throws on duplicate IDs, while GetPenChartSampleDocAsync runs the
            // same query and returns the first row.
            return QueryFactory.Get<PenChartSampleDoc>(GetQuery(id)).SingleOrDefault();
        }

        public async Task<PenChartSampleDoc> GetPenChartSampleDocAsync(string id)
        {
            var query = GetQuery(id);
            return (await QueryFactory.GetAsync<PenChartSampleDoc>(query)).FirstOrDefault();
        }

        public async Task<PenChartSampleDoc> GetPenChartSampleDocAsyncByFilePath(string filePath)
        {
            var query = GetFilePathQuery(filePath);
            // Several rows may share a path. FirstOrDefault returns the first one without any
            // ORDER BY, so which row is returned is not fixed.
            return (await QueryFactory.GetAsync<PenChartSampleDoc>(query)).FirstOrDefault();
        }
        public async Task<IEnumerable<PenChartSampleDoc>> GetSearchPenChartSampleDoc(string searchText, string type)
        {
            // Type is uppercased, and a null type becomes an empty string. The search text is
            // wrapped in % for a substring LIKE: searchText "pen" with type "form" binds @NAME =
            // "%pen%" and @TYPE = "FORM". A null searchText gives "%%", which matches every
            // non-null NAME.
            var param = new Dictionary<string, object>
            {
                { "@TYPE", type?.ToUpper() ?? "" },
                { "@NAME", "%" + searchText + "%" }
            };

            string query = @"
SELECT *
FROM PenChartSampleDoc
WHERE TYPE = @TYPE AND NAME LIKE @NAME 
";
            return await QueryFactory.GetAsync<PenChartSampleDoc>(query, param);
        }


        #endregion

        #region 저장

        public void Update(PenChartSampleDoc penChartSampleDoc)
        {
            var query = GetUpdateQuery(penChartSampleDoc);
            QueryFactory.Execute(query);
        }

        public void Delete(string id) {
            QueryFactory.Execute(GetDeleteQuery(id));
        }

        #endregion
        
        #region 비동기
        
        public async Task<IEnumerable<PenChartSampleDoc>> GetAllPenChartSampleDocsAsync()
        {
            return await QueryFactory.GetAsync<PenChartSampleDoc>(GetAllQuery());
        }

        /// <summary>
        /// Returns ExecuteAsync's int result, unlike the void sync Delete built from the same
        /// GetDeleteQuery.
        /// </summary>
        public async Task<int> DeleteAsync(string id)
        {
            return await QueryFactory.ExecuteAsync(GetDeleteQuery(id));
        }

        public async Task<int> InsertAsync(PenChartSampleDoc penChartSampleDoc) {
            return await QueryFactory.ExecuteAsync(GetInsertQuery(penChartSampleDoc));
        }

        public async Task<int> UpdateAsync(PenChartSampleDoc penChartSampleDoc)
        {
            var query = GetUpdateQuery(penChartSampleDoc);
            return await QueryFactory.ExecuteAsync(query);
        }

        #endregion

        #region private

        private static string GetQuery(string id) {
            return $@"
SELECT *
FROM PenChartSampleDoc
WHERE ID = {GlobalUtil.QuotedString(id)}
";
        }

        /// <summary>
        /// Matches the FilePath column exactly, with the path quoted into the text.
        /// </summary>
        private static string GetFilePathQuery(string filePath)
        {
            return $@"
SELECT *
FROM PenChartSampleDoc
WHERE FilePath = {GlobalUtil.QuotedString(filePath)}
";
        }


        private static string GetAllQuery() {
            return "SELECT * FROM PenChartSampleDoc;";
        }

        /// <summary>
        /// The insert names six columns; Id, Version, FileInfo and UpdatedAt are not among them.
        /// </summary>
        private static string GetInsertQuery(PenChartSampleDoc penChartSampleDoc) {

            return $@"
INSERT INTO PenChartSampleDoc (
    Name,
    FilePath,
    PageCount,
    UserID,
    Type,
    ThumbnailPath
)
VALUES (
{GlobalUtil.QuotedString(penChartSampleDoc.Name)},
{GlobalUtil.QuotedString(penChartSampleDoc.FilePath)},
{GlobalUtil.QuotedString(penChartSampleDoc.PageCount)},
{GlobalUtil.QuotedString(penChartSampleDoc.UserId)}, 
{GlobalUtil.QuotedString(penChartSampleDoc.Type)},
{GlobalUtil.QuotedString(penChartSampleDoc.ThumbnailPath)}
);";
        }

        /// <summary>
        /// The pre-increment on Version changes the caller's object when the text is built, before
        /// the statement runs. A doc at Version 3 is written with 4 and keeps 4 afterward. Building
        /// the query a second time for the same instance writes 5, whichever of Update or
        /// UpdateAsync calls it.
        /// </summary>
        private static string GetUpdateQuery(PenChartSampleDoc penChartSampleDoc) {
            
            return $@"
UPDATE PenChartSampleDoc
SET
    Name = {GlobalUtil.QuotedString(penChartSampleDoc.Name)},
    Version = {GlobalUtil.QuotedString(++penChartSampleDoc.Version)},
    FilePath = {GlobalUtil.QuotedString(penChartSampleDoc.FilePath)},
    PageCount = {GlobalUtil.QuotedString(penChartSampleDoc.PageCount)},
    UpdatedAt = {GlobalUtil.QuotedString(penChartSampleDoc.UpdatedAt, true)},
    ModifiedUserID = {GlobalUtil.QuotedString(penChartSampleDoc.ModifiedUserId)},
    Type = {GlobalUtil.QuotedString(penChartSampleDoc.Type)},
    FileInfo = {GlobalUtil.QuotedString(penChartSampleDoc.FileInfo)},
    ThumbnailPath = {GlobalUtil.QuotedString(penChartSampleDoc.ThumbnailPath)}
WHERE
    ID = {GlobalUtil.QuotedString(penChartSampleDoc.Id)};
";
        }

        private static string GetDeleteQuery(string id) {
            return $@"
DELETE FROM PenChartSampleDoc
WHERE ID = {GlobalUtil.QuotedString(id)}";
        }

        #endregion
    }
}
