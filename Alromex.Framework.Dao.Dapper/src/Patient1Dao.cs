/*
 * Queries and updates the PATIENT1 table by patient number (CNO), in both sync and async forms.
 * Lookups by a list of CNOs put the quoted values into an IN clause. The phone search and Get bind
 * named parameters from a dictionary. Each save method runs one UPDATE keyed by CNO and returns
 * the count from QueryFactory.Execute or ExecuteAsync.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Alromex.Framework.Dao.Dapper.Factory;
using Alromex.Framework.Common.Global.Constant;
using Alromex.Framework.Common.Global.Util;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository;
using static Alromex.Framework.Common.Global.Constant.Constants;

namespace Alromex.Framework.Dao.Dapper.Repository
{
    public class Patient1Dao : IPatient1Dao
    {
        /// <summary>
        /// Joins the quoted CNOs with commas inside IN (...). For an empty array,
        /// Literals.NullString goes between the parentheses instead of an empty join. A null array
        /// throws at cnoList.Length.
        /// </summary>
        public IEnumerable<Patient1> GetPatient1s(string[] cnoList)
        {
            var patient1s = QueryFactory.Get<Patient1>($@"
SELECT
    *
FROM PATIENT1
WHERE CNO IN ({(cnoList.Length > ZeroInt ? string.Join(",", cnoList.Select(GlobalUtil.QuotedString)) : Literals.NullString)})
;
"
                                                           );
            return patient1s;
        }

        /// <summary>
        /// Async form of GetPatient1s that builds the IN list the same way.
        /// </summary>
        public async Task<IEnumerable<Patient1>> GetPatient1sAsync(string[] cnoList)
        {
            var patient1s = await QueryFactory.GetAsync<Patient1>(
                                                                  $@"
SELECT
    *
FROM PATIENT1
WHERE CNO IN ({(cnoList.Length > ZeroInt ? string.Join(",", cnoList.Select(GlobalUtil.QuotedString)) : Literals.NullString)})
;
"
                                                                  );
            return patient1s;
        }

        /// <summary>
        /// Both placeholders get the same contains pattern. For example, "1234" becomes "%1234%",
        /// which matches any TEL1 or TEL2 containing those digits. A null searchText interpolates
        /// as an empty string, which gives "%%".
        /// </summary>
        public async Task<IEnumerable<string>> GetSearchPatient1CnosAsync(string searchText)
        {
            var parameters = new Dictionary<string, object>()
                             {
                                 {"@TEL1", $"%{searchText}%"},
                                 {"@TEL2", $"%{searchText}%"},
                             };

            var cnos = await QueryFactory.GetAsync<string>(@"
SELECT CNO
FROM PATIENT1
WHERE TEL1 LIKE @TEL1 OR TEL2 LIKE @TEL2
",
                                                           parameters
                                                          );
            return cnos;
        }

        /// <summary>
        /// SingleOrDefault gives null when no row has the CNO and throws if more than one does, so
        /// a CNO must identify one row.
        /// </summary>
        public Patient1 Get(string cno)
        {
            var parameters = new Dictionary<string, object>()
                             {
                                 {"@CNO", cno}
                             };
            var patient = QueryFactory.Get<Patient1>(@"
SELECT *
FROM PATIENT1
WHERE CNO = @CNO
",
                                                     parameters
                                                    ).SingleOrDefault();

            return patient;
        }

        /// <summary>
        /// Same lookup as Get, but async and with the value quoted into the text instead of bound
        /// as a parameter.
        /// </summary>
        public async Task<Patient1> GetPatient1Async(string patientNumber)
        {
            var patient1 = (await QueryFactory.GetAsync<Patient1>(
                                                                  $@"
                SELECT *
                FROM PATIENT1
                WHERE CNO = {GlobalUtil.QuotedString(patientNumber)};
            "
                                                                 )).SingleOrDefault();
            return patient1;
        }

        public int SavePatientMemo(string patientNumber,
                                   string memo
                                  )
        {
            var updateRowCount = QueryFactory.Execute($@"
                UPDATE PATIENT1
                SET WMEMO = {GlobalUtil.QuotedString(memo)}
                WHERE CNO = {GlobalUtil.QuotedString(patientNumber)};
            "
                                                     );
            return updateRowCount;
        }

        /// <summary>
        /// The memo goes through QuotedStringRtf rather than QuotedString, while the CNO still uses
        /// QuotedString.
        /// </summary>
        public int SaveUnusualSymptomMemoRtf(string patientNumber,
                                             string memo
                                            )
        {
            var updateRowCount = QueryFactory.Execute($@"
                UPDATE PATIENT1
                SET SMemoRtf = {GlobalUtil.QuotedStringRtf(memo)}
                WHERE CNO = {GlobalUtil.QuotedString(patientNumber)};
            "
                                                     );
            return updateRowCount;
        }

        /// <summary>
        /// Builds the UPDATE from three appended pieces: the fixed SET list, one ITEMP assignment
        /// chosen from STemp, then the WHERE clause. The ITEMP piece starts with a comma, so it
        /// must come right after the SET list.
        /// </summary>
        public int SavePatientInfo(Patient1 entity)
        {
            var sql = $@"
                UPDATE PATIENT1
                SET TEL2 = {GlobalUtil.QuotedString(entity.Tel2)}
                  , WMEMO = {GlobalUtil.QuotedString(entity.WMemo)}
                  , CHRONIC = {GlobalUtil.QuotedString(entity.Chronic)}
                  , STEMP = {GlobalUtil.QuotedString(entity.STemp)}";

            // Convert.ToInt32 on STemp decides the ITEMP value. When the result is 0, ITEMP gets
            // the quoted form of a null DateTime? and entity.ITemp is ignored; any other value
            // writes entity.ITemp. Convert.ToInt32 throws if STemp cannot be converted.
            if (Convert.ToInt32(entity.STemp) == Constants.ZeroInt)
            {
                sql += $@", ITEMP = {GlobalUtil.QuotedString((DateTime?)null, false)}";
            }
            else
            {
                sql += $@", ITEMP = {GlobalUtil.QuotedString(entity.ITemp)}";
            }

            sql += $@"
                WHERE CNO = {GlobalUtil.QuotedString(entity.Cno)};
            ";

            var updateRowCount = QueryFactory.Execute(sql);
            return updateRowCount;
        }

        /// <summary>
        /// Overwrites TEL2 and EMAIL together, so a caller changing only one of them must pass the
        /// current value of the other.
        /// </summary>
        public async Task<int> SavePhoneEmail(string cno,
                                         string phone,
                                         string email
                                    )
        {
            var updateRowCount = await QueryFactory.ExecuteAsync($@"
UPDATE Patient1
SET
    TEL2 = {GlobalUtil.QuotedString(phone)},
    EMAIL = {GlobalUtil.QuotedString(email)}
WHERE
    CNO = {GlobalUtil.QuotedString(cno)};
"
                                                       );
            return updateRowCount;
        }
    }
}
