/*
 * Reads and writes rows of the FOPTION table. Each row is identified by the three columns
 * SETUPROOM, SETUPUSER and SETUPSECT and carries one SETUPVALUE. Every public method builds its
 * SQL text with a private static helper, which passes each value through GlobalUtil.QuotedString,
 * and then hands that text to QueryFactory. The synchronous and async variants share the same
 * helpers and differ only in which QueryFactory call they make. Write methods run CheckParameter
 * first, so a null entity is rejected before any SQL is built.
 */
using Alromex.Framework.Dao.Dapper.Factory;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Alromex.Framework.Common.Global.Util;

namespace Alromex.Framework.Dao.Dapper.Repository
{
    public class FOptionDao : IFOptionDao
    {
        /// <summary>
        /// Returns null when no row matches the three keys. SingleOrDefault throws
        /// InvalidOperationException if more than one row matches, so the three columns are
        /// expected to identify one option.
        /// </summary>
        public FOption Get(string room, string user, string sect)
        {
            var query = GetQuery(room, user, sect);
            var option = QueryFactory.Get<FOption>(query).SingleOrDefault();
            return option;
        }

        public async Task<FOption> GetAsync(string room, string user, string sect)
        {
            var query = GetQuery(room, user, sect);
            // The awaited call is parenthesised so that SingleOrDefault applies to the returned
            // rows, not to the task.
            var option = (await QueryFactory.GetAsync<FOption>(query)).SingleOrDefault();
            return option;
        }

        public IEnumerable<FOption> GetAll()
        {
            var query = GetAllQuery();
            var options = QueryFactory.Get<FOption>(query);
            return options;
        }

        public async Task<IEnumerable<FOption>> GetAllAsync()
        {
            var query = GetAllQuery();
            var options = await QueryFactory.GetAsync<FOption>(query);
            return options;
        }

        /// <summary>
        /// Returns the count that QueryFactory.Execute reports. Update and Delete below discard
        /// that count, so their callers get no sign of how many rows were touched.
        /// </summary>
        public int Insert(FOption entity)
        {
            CheckParameter(entity);
            var query = GetInsertQuery(entity);
            var result = QueryFactory.Execute(query);
            return result;
        }

        public async Task<int> InsertAsync(FOption entity)
        {
            CheckParameter(entity);
            var query = GetInsertQuery(entity);
            var result = await QueryFactory.ExecuteAsync(query);
            return result;
        }

        /// <summary>
        /// Only SETUPVALUE is changed, because the three key columns are used to locate the row.
        /// Changing a key therefore takes a Delete followed by an Insert.
        /// </summary>
        public void Update(FOption entity)
        {
            CheckParameter(entity);
            var query = GetUpdateQuery(entity);
            QueryFactory.Execute(query);
        }

        public async Task UpdateAsync(FOption entity)
        {
            CheckParameter(entity);
            var query = GetUpdateQuery(entity);
            await QueryFactory.ExecuteAsync(query);
        }

        public void Delete(FOption entity)
        {
            CheckParameter(entity);
            var query = GetDeleteQuery(entity);
            QueryFactory.Execute(query);
        }

        public async Task DeleteAsync(FOption entity)
        {
            CheckParameter(entity);
            var query = GetDeleteQuery(entity);
            await QueryFactory.ExecuteAsync(query);
        }

        private static string GetQuery(string room, string user, string sect)
        {
            var query = $@"
SELECT SETUPROOM, SETUPUSER, SETUPSECT, SETUPVALUE
FROM FOPTION
WHERE SETUPROOM = {GlobalUtil.QuotedString(room)}
AND SETUPUSER = {GlobalUtil.QuotedString(user)}
AND SETUPSECT = {GlobalUtil.QuotedString(sect)};
";
            return query;
        }

        private static string GetAllQuery()
        {
            return @"SELECT SETUPROOM, SETUPUSER, SETUPSECT, SETUPVALUE FROM FOPTION;";
        }

        /// <summary>
        /// Only a null entity is rejected here. A non-null entity whose key properties are null
        /// still passes and goes on to the query builders.
        /// </summary>
        private static void CheckParameter(FOption entity)
        {
            if (entity is null)
            {
                throw new ArgumentNullException($"Invalid Parameter entity : null");
            }
        }

        /// <summary>
        /// The order of the VALUES list must match the INSERT column list: room, user, sect, value.
        /// </summary>
        private static string GetInsertQuery(FOption entity)
        {
            var query = $@"
INSERT INTO FOPTION (SETUPROOM, SETUPUSER, SETUPSECT, SETUPVALUE)
VALUES ({GlobalUtil.QuotedString(entity.SetupRoom)}, {GlobalUtil.QuotedString(entity.SetupUser)}, {GlobalUtil.QuotedString(entity.SetupSect)}, {GlobalUtil.QuotedString(entity.SetupValue)})
;";
            return query;
        }

        private static string GetUpdateQuery(FOption entity)
        {
            var query = $@"
UPDATE FOPTION
SET SETUPVALUE = {GlobalUtil.QuotedString(entity.SetupValue)}
WHERE SETUPROOM = {GlobalUtil.QuotedString(entity.SetupRoom)}
AND SETUPUSER = {GlobalUtil.QuotedString(entity.SetupUser)}
AND SETUPSECT = {GlobalUtil.QuotedString(entity.SetupSect)}
;";
            return query;
        }

        /// <summary>
        /// Matches on the same three key columns as GetQuery and GetUpdateQuery, so all three must
        /// be set on the entity for the intended row to be removed.
        /// </summary>
        private static string GetDeleteQuery(FOption entity)
        {
            var query = $@"
DELETE FROM FOPTION
WHERE SETUPROOM = {GlobalUtil.QuotedString(entity.SetupRoom)}
AND SETUPUSER = {GlobalUtil.QuotedString(entity.SetupUser)}
AND SETUPSECT = {GlobalUtil.QuotedString(entity.SetupSect)}
;";
            return query;
        }
    }
}
