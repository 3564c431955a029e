/*
 * Reads consent templates from CheckupConsentSample and records which checkups a template is
 * activated for, all through QueryFactory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Alromex.Framework.Common.Global.Util;
using Alromex.Framework.Dao.Dapper.Factory;
using Alromex.Framework.Dao.Model.Checkup;
using Alromex.Framework.Dao.Repository;

namespace Alromex.Framework.Dao.Dapper.Repository
{
    public class CheckupConsentSampleDao : ICheckupConsentSampleDao
    {
        /// <summary>
        /// Looks up one template by ID; FirstOrDefault yields null when no row has that ID.
        /// </summary>
        public CheckupConsentSample GetCheckupConsentSample(int id)
        {
            return
                QueryFactory.Get<CheckupConsentSample>(
                $@"
SELECT * FROM
    CheckupConsentSample
WHERE
    ID = {id.QuotedString()}
")
                .FirstOrDefault();
        }

        public IEnumerable<CheckupConsentSample> GetAll()
        {
            return QueryFactory.Get<CheckupConsentSample>(
                $@"
SELECT * FROM
    CheckupConsentSample
"
                );
        }

        /// <summary>
        /// Runs the same unfiltered query as GetAll, awaited through GetAsync.
        /// </summary>
        public Task<IEnumerable<CheckupConsentSample>> GetAllAsync()
        {
            return
                QueryFactory.GetAsync<CheckupConsentSample>(
                $@"
SELECT * FROM
    CheckupConsentSample
"
                );
        }

        /// <summary>
        /// Writes which checkups the template is activated for, and when; rows affected.
        /// </summary>
        public Task<int> UpdateActivatedCheckup(int id, string activatedCheckup)
        {
            // Every value, including the local DateTime.Now timestamp taken at call time, is bound
            // as a parameter rather than written into the SQL; an ID with no matching row changes
            // nothing.
            return
                QueryFactory.ExecuteAsync(
                @"
UPDATE CheckupConsentSample
SET
    ActivatedCheckup = @ActivatedCheckup,
    ModifiedDateTime = @ModifiedDateTime
WHERE
    ID = @ID
", null, new { ID = id, ActivatedCheckup = activatedCheckup, ModifiedDateTime = DateTime.Now });
        }
    }
}
