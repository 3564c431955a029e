/*
 * Reads and writes CheckupConsent rows, each keyed by a checkup id and a consent sample id,
 * through the static QueryFactory helpers. Integer keys are formatted into the SQL text with
 * QuotedString, while free-text columns are passed as named parameters in an anonymous object.
 * Reads come in synchronous and asynchronous forms that share the same WHERE clauses, and writes
 * return the count that QueryFactory.ExecuteAsync reports.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Alromex.Framework.Common.Global.Constant;
using Alromex.Framework.Common.Global.Util;
using Alromex.Framework.Dao.Dapper.Factory;
using Alromex.Framework.Dao.Model.Checkup;
using Alromex.Framework.Dao.Repository;

namespace Alromex.Framework.Dao.Dapper.Repository
{
    public class CheckupConsentDao : ICheckupConsentDao
    {
        public IEnumerable<CheckupConsent> GetAll()
        {
            return QueryFactory.Get<CheckupConsent>($"SELECT * FROM CheckupConsent");
        }

        /// <summary>
        /// The pair of ids acts as the row key; FirstOrDefault returns null when nothing matches
        /// and the first row when more than one does.
        /// </summary>
        public async Task<CheckupConsent> GetCheckupConsent(int checkupId, int checkupConsentSampleId)
        {
            return (await QueryFactory.GetAsync<CheckupConsent>($@"
SELECT * FROM
    CheckupConsent
WHERE
    CheckupId = {checkupId.QuotedString()} AND CheckupConsentSampleId = {checkupConsentSampleId.QuotedString()}
;"))
                .FirstOrDefault();
        }

        public Task<IEnumerable<CheckupConsent>> GetCheckupConsentsAsync(int checkupId)
        {
            return QueryFactory.GetAsync<CheckupConsent>($@"
SELECT * FROM
    CheckupConsent
WHERE
    CheckupId = {checkupId.QuotedString()}
;");
        }

        /// <summary>
        /// An empty array would produce the invalid clause IN (), so Constants.Literals.NullString
        /// takes its place; for { 3, 7 } the clause reads IN (3, 7).
        /// </summary>
        public IEnumerable<CheckupConsent> GetCheckupConsents(int[] checkupIds)
        {
            return QueryFactory.Get<CheckupConsent>($@"
SELECT * FROM
    CheckupConsent
WHERE
    CheckupId IN ({(checkupIds.Length > 0 ? string.Join(", ", checkupIds) : Constants.Literals.NullString)})
;");
        }

        public async Task<int> Insert(CheckupConsent checkupConsent)
        {
            return await QueryFactory
                .ExecuteAsync(
                $@"
INSERT INTO CheckupConsent (
    CheckupId,
    PatientNumber,
    PatientName,
    CheckupConsentSampleId,
    ConsentTitle,
    UBRSPathName
)
VALUES (
{checkupConsent.CheckupId.QuotedString()},
@PatientNumber,
@PatientName,
{checkupConsent.CheckupConsentSampleId.QuotedString()},
@ConsentTitle,
@UBRSPathName
);", null, new { checkupConsent.PatientNumber, checkupConsent.PatientName, checkupConsent.ConsentTitle, checkupConsent.UBRSPathName });
        }

        /// <summary>
        /// Only UBRSPathName and the modification timestamp change, on every row with the given
        /// CheckupId and CheckupConsentSampleId; the argument's other properties are ignored.
        /// </summary>
        public async Task<int> Update(CheckupConsent checkupConsent)
        {
            return await QueryFactory
                .ExecuteAsync(
                $@"
UPDATE CheckupConsent
SET
    ModifiedDateTime = {DateTime.Now.QuotedString(true)},
    UBRSPathName = @UBRSPathName
WHERE
    CheckupId = {checkupConsent.CheckupId.QuotedString()} AND CheckupConsentSampleId = {checkupConsent.CheckupConsentSampleId.QuotedString()}
", null, new { checkupConsent.UBRSPathName });
        }

        public async Task<int> Delete(int checkupId, int checkupConsentSampleId)
        {
            return await QueryFactory
                .ExecuteAsync(
                $@"
DELETE FROM 
    CheckupConsent
WHERE
    CheckupId = {checkupId.QuotedString()} AND CheckupConsentSampleId = {checkupConsentSampleId.QuotedString()}
");
        }

        /// <summary>
        /// Runs the same query as GetCheckupConsentsAsync, but synchronously.
        /// </summary>
        public IEnumerable<CheckupConsent> GetCheckupConsents(int checkupId)
        {
            return QueryFactory.Get<CheckupConsent>($@"
SELECT * FROM
    CheckupConsent
WHERE
    CheckupId = {checkupId.QuotedString()}
;");
        }
    }
}
