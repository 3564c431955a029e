/*
 * Stores questionnaire records for checkups in CheckupQuestionnaire and looks them up by row ID,
 * by checkup, or by checkup plus questionnaire type. The lookups by checkup come in synchronous
 * and asynchronous forms built on QueryFactory.Get and GetAsync. The single-row lookups use
 * SingleOrDefault, so they expect at most one match. Writes go through QueryFactory.ExecuteAsync;
 * InsertAsync and UpdateAsync report success as a bool, while the deletes pass on the count.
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
    public class CheckupQuestionnaireDao : ICheckupQuestionnaireDao
    {
        /// <summary>
        /// The checkup id is written into the SQL as a plain integer, not through QuotedString as
        /// in the lookups further down.
        /// </summary>
        public async Task<IEnumerable<CheckupQuestionnaire>> GetCheckupQuestionnairesAsync(int checkupId)
        {
            return await QueryFactory.GetAsync<CheckupQuestionnaire>(
                $@"
SELECT * 
FROM 
    CheckupQuestionnaire
WHERE
    CheckupID = {checkupId}
"
                );
        }

        public IEnumerable<CheckupQuestionnaire> GetCheckupQuestionnaires(int checkupId)
        {
            return QueryFactory.Get<CheckupQuestionnaire>(
                $@"
SELECT * 
FROM 
    CheckupQuestionnaire
WHERE
    CheckupID = {checkupId}
"
                );
        }

        /// <summary>
        /// An empty array is replaced by Constants.Literals.NullString so the clause is never IN
        /// (); ids { 4, 9 } give IN (4, 9).
        /// </summary>
        public IEnumerable<CheckupQuestionnaire> GetCheckupQuestionnaires(int[] checkupIds)
        {
            return QueryFactory.Get<CheckupQuestionnaire>(
                $@"
SELECT * 
FROM 
    CheckupQuestionnaire
WHERE
    CheckupID IN ({(checkupIds.Length > 0 ? string.Join(", ", checkupIds) : Constants.Literals.NullString)})
"
                );
        }

        /// <summary>
        /// SingleOrDefault returns null when nothing matches and throws InvalidOperationException
        /// if two rows share the same CheckupID and QuestionnaireType.
        /// </summary>
        public async Task<CheckupQuestionnaire> GetCheckupQuestionnaireAsync(int checkupId, int questionnaireType)
        {
            return (await QueryFactory.GetAsync<CheckupQuestionnaire>(
                $@"
SELECT *
FROM
    CheckupQuestionnaire
WHERE
    CheckupID = {checkupId.QuotedString()}
AND
    QuestionnaireType = {questionnaireType.QuotedString()}
    
"
                )).SingleOrDefault();
        }

        public CheckupQuestionnaire GetCheckupQuestionnaire(int checkupId, int questionnaireType)
        {
            return QueryFactory.Get<CheckupQuestionnaire>(
                $@"
SELECT *
FROM
    CheckupQuestionnaire
WHERE
    CheckupID = {checkupId.QuotedString()}
AND
    QuestionnaireType = {questionnaireType.QuotedString()}
    
"
                ).SingleOrDefault();
        }

        public async Task<CheckupQuestionnaire> GetCheckupQuestionnaire(int id)
        {
            return (await QueryFactory.GetAsync<CheckupQuestionnaire>(
                $@"
SELECT *
FROM
    CheckupQuestionnaire
WHERE
    ID = {id.QuotedString()}
"
                )).SingleOrDefault();
        }

        /// <summary>
        /// Every column is passed through a dictionary whose keys carry the @ prefix, with the
        /// IsCompleted flag stored as 1 or 0; the bool result comes straight from the two-argument
        /// ExecuteAsync.
        /// </summary>
        public async Task<bool> InsertAsync(CheckupQuestionnaire checkupQuestionnaire)
        {
            var parms = new Dictionary<string, object>() {
                { "@PatientNumber", checkupQuestionnaire.PatientNumber },
                 { "@CheckupID", checkupQuestionnaire.CheckupID },
                 { "@CheckupYear", checkupQuestionnaire.CheckupYear },
                 { "@CheckupDate", checkupQuestionnaire.CheckupDate },
                 { "@IsCompleted", checkupQuestionnaire.IsCompleted ? 1 : 0 },
                 { "@QuestionnaireType", checkupQuestionnaire.QuestionnaireType },
                 { "@Questionnaire", checkupQuestionnaire.Questionnaire }
            };
            return await QueryFactory.ExecuteAsync(
                $@"
INSERT INTO CheckupQuestionnaire (
    PatientNumber,
    CheckupID,
    CheckupYear,
    CheckupDate,
    IsCompleted,
    QuestionnaireType,
    Questionnaire
)
VALUES (
@PatientNumber,
@CheckupID,
@CheckupYear,
@CheckupDate,
@IsCompleted,
@QuestionnaireType,
@Questionnaire
);
",
                parms);
        }

        /// <summary>
        /// Only IsCompleted, Questionnaire and ModifiedDateTime are rewritten, on the row with the
        /// given ID; the result is true when the reported count is above zero, so an unknown ID
        /// gives false.
        /// </summary>
        public async Task<bool> UpdateAsync(CheckupQuestionnaire checkupQuestionnaire)
        {
            return await QueryFactory.ExecuteAsync(
                $@"
UPDATE CheckupQuestionnaire
SET
    IsCompleted = {(checkupQuestionnaire.IsCompleted ? 1 : 0)},
    Questionnaire = @Questionnaire,
    ModifiedDateTime = {DateTime.Now.QuotedString(true)}
WHERE
    ID = {checkupQuestionnaire.ID.QuotedString()}
", "id", new { checkupQuestionnaire.Questionnaire }) > 0;
        }

        public async Task<int> DeleteAsync(int id)
        {
            return await QueryFactory.ExecuteAsync(
                $@"
DELETE FROM CheckupQuestionnaire
WHERE ID = {id.QuotedString()}
"
                );
        }

        /// <summary>
        /// Removes every questionnaire of the checkup, whatever its type, unlike DeleteAsync, which
        /// removes a single row by ID.
        /// </summary>
        public async Task<int> DeleteAllAsync(int checkupId)
        {
            return await QueryFactory.ExecuteAsync(
                $@"
DELETE FROM CheckupQuestionnaire
WHERE CheckupID = {checkupId.QuotedString()}
"
                );
        }
    }
}
