/*
 * Reads and updates rows of the Checkup table through the static QueryFactory helper, with one SQL
 * statement per method. Every read except the lookup by ID leaves out rows whose
 * CheckupCategoryTypeCodeID is 134, so only GetCheckupAsync(int) can return such a row. Argument
 * values are placed into the SQL text through GlobalUtil.QuotedString rather than bound as
 * parameters. The class holds no state of its own, so its methods can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Alromex.Framework.Dao.Dapper.Factory;
using Alromex.Framework.Common.Global.Util;
using Alromex.Framework.Dao.Model.Checkup;
using Alromex.Framework.Dao.Repository;

namespace Alromex.Framework.Dao.Dapper.Repository
{
    public class CheckupDao : ICheckupDao
    {
        /// <summary>
        /// Awaits the query and returns the patient's checkups that are not in category 134. There
        /// is no ORDER BY, so the rows come back in whatever order the database gives.
        /// </summary>
        public async Task<IEnumerable<Checkup>> GetCheckupsByPatientNumber(string patientNumber)
        {
            var checkups = await QueryFactory.GetAsync<Checkup>(
                                                                $@"
SELECT * FROM
    Checkup
WHERE
    CheckupCategoryTypeCodeID != 134 
AND
    PatientNumber = {GlobalUtil.QuotedString(patientNumber)}
    
;"
                                                               );

            return checkups;
        }

        /// <summary>
        /// Returns the query task without awaiting it, so the caller awaits it. BETWEEN includes
        /// both ends, so a checkup dated exactly begin or end is returned. Both dates are quoted
        /// with the false flag, the same form used for the single-date matches below.
        /// </summary>
        public Task<IEnumerable<Checkup>> GetCheckupList(DateTime begin,
                                                         DateTime end
                                                        )
        {
            var task = QueryFactory.GetAsync<Checkup>(
                                                      $@"
SELECT * FROM
    Checkup
WHERE
    CheckupCategoryTypeCodeID != 134 
AND
    CheckupDate BETWEEN {GlobalUtil.QuotedString(begin, false)} AND {GlobalUtil.QuotedString(end, false)};
"
                                                     );

            return task;
        }

        /// <summary>
        /// Matches the patient number and CheckupDate by equality, so every checkup that patient
        /// has on that date is returned, not just one.
        /// </summary>
        public Task<IEnumerable<Checkup>> GetCheckupsAsync(string patientNumber,
                                                           DateTime checkupDate
                                                          )
        {
            var task = QueryFactory.GetAsync<Checkup>(
                                                      $@"
SELECT * FROM
    Checkup
WHERE
    CheckupCategoryTypeCodeID != 134 
AND
    PatientNumber = {GlobalUtil.QuotedString(patientNumber)} 
AND
    CheckupDate = {GlobalUtil.QuotedString(checkupDate, false)};
"
                                                     );

            return task;
        }

        /// <summary>
        /// Uses the same date filter as the overload above but without the patient condition, so it
        /// returns every patient's checkups on that date.
        /// </summary>
        public Task<IEnumerable<Checkup>> GetCheckupsAsync(DateTime checkupDate)
        {
            var task = QueryFactory.GetAsync<Checkup>(
                                                      $@"
SELECT * FROM
    Checkup
WHERE
    CheckupCategoryTypeCodeID != 134 
AND
    CheckupDate = {GlobalUtil.QuotedString(checkupDate, false)};
"
                                                     );

            return task;
        }

        /// <summary>
        /// Sorting by checkupDate descending and then taking FirstOrDefault gives the latest
        /// checkup of that encounter year for the patient, or null when none match. Here
        /// string.Format is used: year goes into the text as a bare number and cno goes through
        /// QuotedString.
        /// </summary>
        public async Task<Checkup> GetCheckupAsync(int year,
                                                   string cno
                                                  )
        {
            var checkup = (await QueryFactory.GetAsync<Checkup>(
                                                                string.Format(@"
SELECT * FROM
    Checkup
WHERE
    CheckupCategoryTypeCodeID != 134 
AND
    EncounterYear = {0}
AND
    PatientNumber = {1}
ORDER BY
    checkupDate desc
;",
                                                                              year,
                                                                              GlobalUtil.QuotedString(cno)
                                                                             )
                                                               )).FirstOrDefault();
            return checkup;
        }

        /// <summary>
        /// Fetches a checkup by ID without the category filter. The int is still passed through
        /// QuotedString. FirstOrDefault gives null for an unknown ID.
        /// </summary>
        public async Task<Checkup> GetCheckupAsync(int checkupId)
        {
            var checkup = (await QueryFactory.GetAsync<Checkup>($@"
SELECT * FROM
    Checkup
WHERE
    ID = {GlobalUtil.QuotedString(checkupId)};"
                                                               )).FirstOrDefault();

            return checkup;
        }

        /// <summary>
        /// The statement is chosen from the checkup's address fields and then run once through
        /// ExecuteAsync. The count it returns goes straight back to the caller.
        /// </summary>
        public async Task<int> UpdateCheckupStatusReceptionAddress(Checkup checkup)
        {
            string queryString;
            // The address columns are written only when both PostNumber and Address are non-empty.
            // If either one is null or empty, the second statement updates only the two status
            // codes and leaves the stored address as it is. AddressJson is written along with the
            // other two even when it is itself empty.
            if (!string.IsNullOrEmpty(checkup.PostNumber) && !string.IsNullOrEmpty(checkup.Address))
            {
                queryString = string.Format(
                                            @"
UPDATE Checkup
SET
    NoticeReceptionTypeCodeID = {0},
    CheckupStatusCodeID = {1},
    PostNumber = {2},
    Address = {3},
    AddressJson = {4}
WHERE
    ID = {5}
;",
                                            checkup.NoticeReceptionTypeCodeID,
                                            checkup.CheckupStatusCodeID,
                                            GlobalUtil.QuotedString(checkup.PostNumber),
                                            GlobalUtil.QuotedString(checkup.Address),
                                            GlobalUtil.QuotedString(checkup.AddressJson),
                                            checkup.ID
                                           );
            }
            else
            {
                queryString = string.Format(
                                            @"
UPDATE Checkup
SET
    NoticeReceptionTypeCodeID = {0},
    CheckupStatusCodeID = {1}
WHERE
    ID = {2}
;",
                                            checkup.NoticeReceptionTypeCodeID,
                                            checkup.CheckupStatusCodeID,
                                            checkup.ID
                                           );
            }

            var updatedRowCount = await QueryFactory.ExecuteAsync(queryString);

            return updatedRowCount;
        }

        /// <summary>
        /// Replaces OrderJson as a whole for one checkup. The int ID is quoted the same way as the
        /// string value.
        /// </summary>
        public async Task<int> UpdateCheckupOrderJson(int checkupId,
                                                      string orderJson
                                                     )
        {
            var updateRowCount = await QueryFactory.ExecuteAsync(
                                                                 $@"
UPDATE Checkup
SET
    OrderJson = {GlobalUtil.QuotedString(orderJson)}
WHERE
    ID = {GlobalUtil.QuotedString(checkupId)}
;"
                                                                );

            return updateRowCount;
        }
    }
}
