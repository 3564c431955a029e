/*
 * Reads and updates the PATIENT table keyed by patient number (CNO). Every read that returns
 * Patient selects PATIENT AS NAME ahead of all columns, so the patient column also arrives under
 * NAME. Single lookups and the registration-number search bind parameters, while the list lookups
 * and the saves quote values into the SQL text.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Alromex.Framework.Dao.Dapper.Factory;
using Alromex.Framework.Common.Global.Util;
using Alromex.Framework.Dao.DataBase;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository;
using static Alromex.Framework.Common.Global.Constant.Constants;

namespace Alromex.Framework.Dao.Dapper.Repository
{
    public class PatientDao : IPatientDao
    {
        /// <summary>
        /// Builds the IN list the same way as the PATIENT1 lookups: quoted CNOs joined by commas,
        /// or Literals.NullString for an empty array. A null array throws at cnoList.Length.
        /// </summary>
        public IEnumerable<Patient> GetPatients(string[] cnoList)
        {
            var patients = QueryFactory.Get<Patient>($@"
SELECT PATIENT AS NAME, * 
FROM PATIENT
WHERE CNO IN ({(cnoList.Length > ZeroInt ? string.Join(",", cnoList.Select(GlobalUtil.QuotedString)) : Literals.NullString)})
;
"
                                                    );
            return patients;
        }

        public async Task<IEnumerable<Patient>> GetPatientsAsync(string[] cnoList)
        {
            var patients = await QueryFactory.GetAsync<Patient>($@"
SELECT PATIENT AS NAME, * 
FROM PATIENT
WHERE CNO IN ({(cnoList.Length > ZeroInt ? string.Join(",", cnoList.Select(GlobalUtil.QuotedString)) : Literals.NullString)})
;
"
                                                               );
            return patients;
        }

        public async Task<IEnumerable<string>> GetSearchPatientCnosAsync(string searchText)
        {
            var parameters = new Dictionary<string, object>()
                             {
                                 {"@PATIENT", $"%{searchText}%"}
                             };

            var cnos = await QueryFactory.GetAsync<string>($@"
SELECT CNO 
FROM PATIENT
WHERE CNO = {GlobalUtil.QuotedString(searchText)} OR PATIENT LIKE @PATIENT
",
                                                           parameters
                                                          );
            return cnos;
        }

        public Patient Get(string cno)
        {
            var parameters = new Dictionary<string, object>()
                             {
                                 {"@CNO", cno}
                             };

            var patient = QueryFactory.Get<Patient>(@"
SELECT PATIENT AS NAME, * 
FROM PATIENT 
WHERE CNO = @CNO
",
                                                    parameters
                                                   ).SingleOrDefault();
            return patient;
        }

        /// <summary>
        /// The registration number is encrypted with AlromexCrypto.UbRrnEncrypt before the
        /// comparison, so only rows whose PREGI holds the output of that same call for the same
        /// input are found. Several rows may match, so the method returns a sequence.
        /// </summary>
        public IEnumerable<Patient> GetPatients(string registrationNumber)
        {
            var parameters = new Dictionary<string, object>
                             {
                                 { "@PREGI", Alromex.Crypto.AlromexCrypto.UbRrnEncrypt(registrationNumber) }
                             };

            var patients = QueryFactory.Get<Patient>(@"
SELECT PATIENT AS NAME, * 
FROM PATIENT 
WHERE PREGI = @PREGI
",
                                                     parameters
                                                    );
            return patients;
        }

        public async Task<Patient> GetPatientAsync(string patientNumber)
        {
            var parameters = new Dictionary<string, object>
                             {
                                 { "@CNO", patientNumber }
                             };

            var patient = (await QueryFactory.GetAsync<Patient>(@"
SELECT PATIENT AS NAME, * 
FROM PATIENT 
WHERE CNO = @CNO
",
                                                                parameters
                                                               )).SingleOrDefault();
            return patient;
        }

        /// <summary>
        /// Has no filter and no ORDER BY, so every patient row is loaded.
        /// </summary>
        public IEnumerable<Patient> GetAll()
        {
            var patients = QueryFactory.Get<Patient>("SELECT PATIENT AS NAME, * FROM PATIENT;");
            return patients;
        }

        public int SaveUnusualSymptomMemo(string patientNumber,
                                          string memo
                                         )
        {
            var updateRowCount = QueryFactory.Execute($@"
                UPDATE PATIENT
                SET SMemo = {GlobalUtil.QuotedString(memo)}
                WHERE CNO = {GlobalUtil.QuotedString(patientNumber)};
            "
                                                     );
            return updateRowCount;
        }

        /// <summary>
        /// Overwrites TEL, POSTNUM and ADDRESS together for the CNO. Fields left null on the entity
        /// are still written, in whatever form QuotedString gives.
        /// </summary>
        public int SavePatientInfo(Patient entity)
        {
            var updateRowCount = QueryFactory.Execute($@"
                UPDATE PATIENT
                SET TEL = {GlobalUtil.QuotedString(entity.Tel)},
                    POSTNUM = {GlobalUtil.QuotedString(entity.PostNum)},
                    ADDRESS = {GlobalUtil.QuotedString(entity.Address)}
                WHERE CNO = {GlobalUtil.QuotedString(entity.Cno)};
            "
                                                     );
            return updateRowCount;
        }
    }
}
