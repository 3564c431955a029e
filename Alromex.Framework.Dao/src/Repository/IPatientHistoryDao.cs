using Alromex.Framework.Dao.Model;
using System;

namespace Alromex.Framework.Dao.Repository
{
    /// <summary>
    /// PatientHistory(PATIENT_HISTORY) Table Data Access
    /// </summary>
    public interface IPatientHistoryDao
    {
        /// <summary>
        /// PatientHistory(PATIENT_HISTORY) EMR 정보
        /// </summary>
        /// <param name="cno"></param>
        /// <param name="infotype"></param>
        /// <param name="selectTime"></param>
        /// <returns></returns>
        PatientHistory GetValue(string cno, int infotype, DateTime selectTime);
    }
}
